/*
 * Keeps a static instance whose Log only writes the event string to the console.
 */
using UnityEngine;

public class AnaliticsGame : MonoBehaviour {

	public static AnaliticsGame Instance;
	
	void Awake () {
		Instance=this;
	}
	public void Log(string eventString)
	{
		Debug.Log("put here G analitics "+eventString);
	}
}
