using UnityEngine;

/// <summary>
/// The green look is the active waypoint and carries its trigger; the red look is a waiting one.
/// </summary>
public class WaypointSwitcher : MonoBehaviour
{
	public GameObject GreenObj;
	public GameObject RedObj;

	public void ShowGreen() { Show(true); }

	public void ShowRed() { Show(false); }

	void Show(bool isGreen)
	{
		if (!GreenObj || !RedObj) { Debug.LogError("WaypointSwitcher Show: GreenObj or RedObj == null"); return; }
		GreenObj.SetActive(isGreen);
		RedObj.SetActive(!isGreen);
	}
}
