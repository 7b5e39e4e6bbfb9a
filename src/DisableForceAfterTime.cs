using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds a list of forces and a delay; nothing here starts the timer or touches the forces.
/// </summary>
public class DisableForceAfterTime : MonoBehaviour
{

	public List<ConstantForce> ForceObjs;

	public float Sec = 1;

	// Use this for initialization
	void Start()
	{

	}

	IEnumerator Timer()
	{
		yield return new WaitForSeconds(Sec);
	}

}
