/*
 * Counts a level's time limit down once per second, showing the remaining seconds on a label and
 * setting the end flag when it reaches zero. TimerStart stops any earlier countdown first.
 */
using UnityEngine;
using System.Collections;

public class LevelTimerCtrl : MonoBehaviour 
{
	public static LevelTimerCtrl Instance;
	public UILabel TimerLabelVal;

	bool isTimerEnd;
	int currentTime;

	public bool IsTimerEnded()
	{
		return isTimerEnd;
	}

	public void TimerStart(int sec)
	{
		if (TimerLabelVal) { TimerLabelVal.text = "---";} else {Debug.LogError("TimerLabelVal == null");}
		this.StopAllCoroutines();
		isTimerEnd = false;
		currentTime = sec;
		StartCoroutine (TimerRoutine ());
	}

	public int GetCurrentTimerVal() {return currentTime; }

	IEnumerator TimerRoutine()
	{
		// A start value of 0 or less skips the loop and ends the timer at once.
		while (currentTime > 0)
		{
			yield return new WaitForSeconds (1);
			currentTime--;
			RefreshUI();
		}
		OnTimerEnd ();
	}

	void RefreshUI()
	{
		if (TimerLabelVal) { TimerLabelVal.text = currentTime.ToString();} else {Debug.LogError("TimerLabelVal == null");}

	}

	void OnTimerEnd()
	{
		Debug.Log("Level Timer end");
		isTimerEnd = true;
		this.StopAllCoroutines();
	}

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

}
