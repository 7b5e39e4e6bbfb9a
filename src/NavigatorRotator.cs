using UnityEngine;

/// <summary>
/// Each frame the navigator arrow sits on the plane and turns to look at RadarCtrl's target.
/// </summary>
public class NavigatorRotator : MonoBehaviour
{
	public static NavigatorRotator Instance;
	public Transform Arrow;
	GameObject player;

	public void SetTargetFrom(GameObject obj) { player = obj; }

	void Update()
	{
		if (!player || !Arrow || !RadarCtrl.Instance || !RadarCtrl.Instance.GetTarget())
			return;

		Arrow.position = player.transform.position;
		Arrow.LookAt(RadarCtrl.Instance.GetTarget());
	}

	void Awake()
	{
		Instance = this;
	}
}
