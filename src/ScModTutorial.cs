using UnityEngine;

/// <summary>
/// Tutorial hints on the first level: the steering hint for the present control type, and the
/// finish hint once all waypoints are checked. Stopped, no hint shows.
/// </summary>
public class ScModTutorial : MonoBehaviour
{
	public static ScModTutorial Instance;
	public bool isAllCheked;
	public GameObject TiltHintObj;
	public GameObject ButtonsHintObj;
	public GameObject FinishHintObj;
	bool isTutorialRun;

	public void StartTutorial()
	{
		isTutorialRun = true;
		isAllCheked = false;
		RefreshHints();
	}

	public void StopTutorial()
	{
		isTutorialRun = false;
		RefreshHints();
	}

	public void RefreshOnPauseChanges()
	{
		RefreshHints();
	}

	void RefreshHints()
	{
		if (!TiltHintObj || !ButtonsHintObj || !FinishHintObj)
		{
			Debug.LogError("ScModTutorial RefreshHints: hint objects not seted in editor");
			return;
		}
		bool isTilt = ScModTiltCtrl.Instance && ScModTiltCtrl.Instance.IsTilt();
		TiltHintObj.SetActive(isTutorialRun && isTilt);
		ButtonsHintObj.SetActive(isTutorialRun && !isTilt);
		FinishHintObj.SetActive(isTutorialRun && isAllCheked);
	}

	// isAllCheked is set by CurrentLevel when the last waypoint is passed
	void Update()
	{
		if (isTutorialRun)
		{
			RefreshHints();
		}
	}

	void Awake()
	{
		Instance = this;
	}
}
