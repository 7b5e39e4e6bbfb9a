using UnityEngine;

/// <summary>
/// Holds flags for button-click analytics. ClickLog accepts calls but records nothing.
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
	}
	
}
