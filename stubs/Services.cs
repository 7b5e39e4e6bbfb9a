// Stand-ins for the game's outside services: GoogleAnalytics (the analytics service) and MyAdsCtrl
// (the ad service). Each only prints what it was asked to do.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics Instance;

	void Awake()
	{
		Instance = this;
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("GoogleAnalytics LogEvent: " + category + " | " + action + " | " + label + " | " + value);
	}
}

public class MyAdsCtrl : MonoBehaviour
{
	public static MyAdsCtrl Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowAds()
	{
		Debug.Log("MyAdsCtrl ShowAds: an ad was asked for");
	}
}
