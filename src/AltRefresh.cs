/*
 * Each frame writes the plane body's world height, times koeficend and rounded, into a label, and
 * shows a dash when the result is negative.
 */
using UnityEngine;

public class AltRefresh : MonoBehaviour {

	public UILabel AltValue;
	public float koeficend=100.0f;
	void Refresh()
	{
		float alt=100.0f;
		if (AirBusCtrl.Instance)
		{
			alt=AirBusCtrl.Instance.RigBodyAir.transform.position.y;
		}

		// Example: height 1.234 with koeficend 100 shows 123. Without a plane controller, the
		// fallback height of 100 shows 10000.
		float shownAlt=alt*koeficend;
		shownAlt=Mathf.Round(shownAlt);
		if (AltValue)
		{
			if (shownAlt<0)
			{
				AltValue.text="-";
			}
			else
			{
				AltValue.text=""+shownAlt;
			}
		}
	}

	// Use this for initialization
	void Start () {
	AltValue.text="-";
	}
	
	// Update is called once per frame
	void Update () {
		Refresh();
	}
}
