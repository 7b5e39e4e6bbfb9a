/*
 * While the player stays inside this trigger, polls the airbus speed once a second and reports the
 * finish to the levels controller once the speed drops below 4. Leaving the zone stops the
 * polling, and re-entering starts a new loop.
 */
using UnityEngine;
using System.Collections;

public class FinishZoneTrigger : MonoBehaviour
{
	public bool ISDEBUG = true;

	bool isCheck = true;
	void OnTriggerEnter ( Collider other)
	{
		if (other.tag == "Player")
		{
			if (ISDEBUG) {Debug.Log("Player ENTER in FinishZone");}
			isCheck = true;
			StartCoroutine(RefreshStoppingPlane());
		}
	}

	void OnTriggerExit ( Collider other)
	{
		if (other.tag == "Player")
		{
			if (ISDEBUG) {Debug.Log("Player EXIT  FinishZone");}
			isCheck = false;
			// Ending the coroutine here keeps a finish from being reported after the player has
			// left the zone.
			this.StopAllCoroutines();
		}
	}

	IEnumerator RefreshStoppingPlane()
	{
		while (isCheck)
		{
			yield return new WaitForSeconds(1f);
			float playerSpeed = -1;
			if (AirBusCtrl.Instance)
			{
				playerSpeed = AirBusCtrl.Instance.GetSpeed();
			}
			// Speed must be at least 0 and below 4; a negative value (no player) never counts as
			// stopped.
			if (playerSpeed >= 0 && playerSpeed < 4)
			{
				if (ISDEBUG) { Debug.Log("Player stopped in finish zone"); }
				if (LevelsCtrl.Instance)
				{
					LevelsCtrl.Instance.FinishZoneChecked();
				}
				else {Debug.LogError("WayPointTrigerListener OnTriggerEnter : LevelsCtrl.Instance == null");}

				isCheck = false;
				this.StopAllCoroutines();
			}
		}
	}


}
