/*
 * Turns trigger contact with colliders tagged "TerminalGround" into the plane controller's ground
 * state: entering reports ground, leaving reports air.
 */
using UnityEngine;

public class AirPlaneTriggerListener : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.tag=="TerminalGround")
		{
			SetGround(true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.tag=="TerminalGround")
		{
			SetGround(false);
		}
	}

	void SetGround(bool val)
	{
		if (AirBusCtrl.Instance)
		{
			AirBusCtrl.Instance.SetOnGround(val);
		}
	}
}
