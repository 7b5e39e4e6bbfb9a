using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Disables each force in the list Sec seconds after start.
/// </summary>
public class DisableForceAfterTime : MonoBehaviour
{

	public List<ConstantForce> ForceObjs;

	public float Sec = 1;

	// Use this for initialization
	void Start()
	{
		StartCoroutine(Timer());
	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds(Sec);
		foreach (ConstantForce force in ForceObjs) { if (force) { force.enabled = false; } }
	}

}
