/*
 * The eight Show methods all pass one window field to ShowWnd. PauseWndObj has no Show method in
 * this class, so ShowWnd only ever hides it here.
 */
using UnityEngine;

/// <summary>
/// Shows one window at a time: each Show...Wnd hides every window, then shows its own.
/// </summary>
public class WndCtrl : MonoBehaviour
{
	public static WndCtrl Instance;
	public GameObject StartAppWndObj;
	public GameObject LevelSelectWndObj;
	public GameObject ControlsWndObj;
	public GameObject LoadingWndObj;
	public GameObject GamePlayWndObj;
	public GameObject PauseWndObj;
	public GameObject LevelWinWndObj;
	public GameObject GameWinWndObj;
	public GameObject LevelFailWndObj;

	public void ShowStartAppWnd() { ShowWnd(StartAppWndObj); }
	public void ShowLevelSelectWnd() { ShowWnd(LevelSelectWndObj); }
	public void ShowConrolsWnd() { ShowWnd(ControlsWndObj); }
	public void ShowLoadingWnd() { ShowWnd(LoadingWndObj); }
	public void ShowGamePlayWnd() { ShowWnd(GamePlayWndObj); }
	public void ShowLevelWinWnd() { ShowWnd(LevelWinWndObj); }
	public void ShowGameWinWnd() { ShowWnd(GameWinWndObj); }
	public void ShowLevelFailWnd() { ShowWnd(LevelFailWndObj); }

	void ShowWnd(GameObject wnd)
	{
		// The array is rebuilt on each call, so it reflects the fields as they stand at that
		// moment, and null fields are skipped. Hiding comes before the null check, so a missing
		// target still leaves every window hidden.
		GameObject[] all = {StartAppWndObj, LevelSelectWndObj, ControlsWndObj, LoadingWndObj, GamePlayWndObj,
			PauseWndObj, LevelWinWndObj, GameWinWndObj, LevelFailWndObj};
		foreach (GameObject one in all)
		{
			if (one) { one.SetActive(false); }
		}
		if (wnd == null) { Debug.LogError("WndCtrl ShowWnd: window not seted in editor"); return; }
		Debug.Log("WndCtrl show " + wnd.name);
		wnd.SetActive(true);
	}

	void Awake()
	{
		Instance = this;
	}
}
