using UnityEngine;

/// <summary>
/// Shows the plane's speed as a rounded percent.
/// </summary>
public class SpeedMeter : MonoBehaviour
{
	public static SpeedMeter Instance;
	public UILabel SpeedLabel;

	public void SetPercent(float percent)
	{
		if (SpeedLabel) { SpeedLabel.text = Mathf.Round(percent).ToString(); }
		else { Debug.LogError("SpeedMeter SetPercent: SpeedLabel == null"); }
	}

	void Awake()
	{
		Instance = this;
	}
}
