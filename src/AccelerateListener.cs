/*
 * Publishes the accelerator scroll bar through a static instance set in Awake. The plane
 * controller reads its value every physics step and zeroes it when a flight starts.
 */
using UnityEngine;

public class AccelerateListener : MonoBehaviour {

	public static AccelerateListener Instance;
	public UIScrollBar ScrolBarrAccelerate;

	public void Reset()
	{
		ScrolBarrAccelerate.value=0.0f;
		Debug.Log("AccelerateListener: Reset() ScrolBarrAccelerate.value = 0F");
	}
	public float GetAccelerateVal()
	{
		// An unassigned bar reads as 0, so a missing reference gives no thrust instead of an
		// exception.
		if (!ScrolBarrAccelerate)
		{
				Debug.LogError("AccelerateListener: GetAccelerateVal: ScrolBarrAccelerate == null");
				return 0.0f;
		}


		return ScrolBarrAccelerate.value;
	}
	void Awake()
	{
		Instance=this;
	}
	// Use this for initialization
	void Start () {
		if (ScrolBarrAccelerate==null)
		{
			Debug.LogError("ScrolBarrAccelerate not seted in editor");
		}
	}

}
