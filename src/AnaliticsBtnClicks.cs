using UnityEngine;

/// <summary>
/// Logs button clicks as analytics events when enabled, and to the console with IS_DEBUG.
/// </summary>
public class AnaliticsBtnClicks : MonoBehaviour {

	public static AnaliticsBtnClicks Instance;
	public bool IS_EnabledAnaliticts=true;
	public bool IS_DEBUG=true;
	void Awake()
	{
		Instance=this;
	}
	// Use this for initialization
	void Start () {
		if (IS_DEBUG)
		{
			Debug.Log("AnaliticsBtnClicks DEBUG isenabled. If ypu want disable thisyou can switch of it in modules AnaliticsBtnClicks IS_DEBUG value");
		}
	
	}
	public void ClickLog(string wndName, string btnName)
	{
		if (!IS_EnabledAnaliticts) { return; }
		if (GoogleAnalytics.Instance) { GoogleAnalytics.Instance.LogEvent("Button click", wndName, btnName, 1); }
		if (IS_DEBUG) { Debug.Log("AnaliticsBtnClicks ClickLog: " + wndName + " " + btnName); }
	}
	
}
