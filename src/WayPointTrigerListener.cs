using UnityEngine;

/// <summary>
/// Sits on a waypoint's green look: the player entering it checks the current waypoint.
/// </summary>
public class WayPointTrigerListener : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (LevelsCtrl.Instance)
			{
				LevelsCtrl.Instance.CurrentLevelWaypointChecked();
			}
			else {Debug.LogError("WayPointTrigerListener OnTriggerEnter : LevelsCtrl.Instance == null");}
		}
	}
}
