using UnityEngine;

/// <summary>
/// Keeps the present navigation target: the next waypoint, or the finish zone.
/// </summary>
public class RadarCtrl : MonoBehaviour
{
	public static RadarCtrl Instance;
	Transform target;

	public void SetTarget(Transform newTarget) { target = newTarget; }

	public Transform GetTarget() { return target; }

	void Awake()
	{
		Instance = this;
	}
}
