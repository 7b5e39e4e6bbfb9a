using UnityEngine;

/// <summary>
/// Shows the waypoints passed over their total, e.g. "2/5".
/// </summary>
public class WaypointGUIrefresh : MonoBehaviour
{
	public static WaypointGUIrefresh Instance;
	public UILabel WaypointsLabel;

	public void Set(string passed, string total)
	{
		if (WaypointsLabel) { WaypointsLabel.text = passed + "/" + total; }
		else { Debug.LogError("WaypointGUIrefresh Set: WaypointsLabel == null"); }
	}

	void Awake()
	{
		Instance = this;
	}
}
