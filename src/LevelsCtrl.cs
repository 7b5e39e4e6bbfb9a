/*
 * Drives the level flow. LoadLevel hides all level objects and removes the player, activates the
 * chosen level, initialises its waypoints, spawns the player at its start point and starts the
 * timer with the level's time limit from GameData. Finishing a level scores stars, unlocks the
 * next level and saves, then shows the level win or the final win window. Consecutive restarts are
 * counted, and the third triggers an ad and resets the count.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsCtrl : MonoBehaviour 
{
	public static LevelsCtrl Instance;
	public bool IS_DEBUG = true;
	public List<GameObject> LevelSceneObjs;
	int currentLevelNum = -1;
	CurrentLevel currentLevelPlay;
	int calculatedStars;

	int restartCount;
	int maxRestarts = 3;

	void OnRestartCounted() 
	{
		if (IS_DEBUG) { Debug.Log("LevelsCtrl OnRestartCounted restartCount="+restartCount+" ,maxRestarts="+maxRestarts); }
		if (MyAdsCtrl.Instance)
		{
			MyAdsCtrl.Instance.ShowAds();
		}
		ResetRestarts();
	}

	void Restarted() 
	{ 
		restartCount++; 
		// With maxRestarts at 3, the first and second restarts are only counted; the third shows
		// an ad and resets to 0. A load without restart also resets the count.
		if (restartCount >= maxRestarts) {OnRestartCounted();}
	}
	void ResetRestarts() { restartCount = 0; }

	void LoadLevel(int num, bool isRestarted)
	{
		Debug.Log ("LoadLevel = " + num+"isRestarted = "+isRestarted);

		if (WndCtrl.Instance)
		{
			WndCtrl.Instance.ShowLoadingWnd();
		}
		if (GoogleAnalytics.Instance)
		{
			GoogleAnalytics.Instance.LogEvent("Load level ",num.ToString(),string.Empty,0);
		}

		if (ScModTutorial.Instance)
		{
			if (num == 0) 
			{
				if (ScModTutorial.Instance)
				{
					ScModTutorial.Instance.StartTutorial();
				}
			}
			else 
			{
				ScModTutorial.Instance.StopTutorial();
			}
		}

		if (isRestarted)
		{
			Restarted();
		}
		else 
		{
			ResetRestarts();
		}

		if (IS_DEBUG) 
		{
			Debug.Log ("Prepare load lvl = " + num);
		}

		if (AnaliticsGame.Instance)
		{
			AnaliticsGame.Instance.Log("LevelsCtrl LoadLevel = " + num);
		}

		// An index past the end returns here, after the analytics and restart bookkeeping ran but
		// before any level is hidden, so the current level stays active.
		if (num > LevelSceneObjs.Count-1)
		{
			Debug.LogError("Cant load level ="+num);
			return;
		}
		// Every level object is deactivated and the player removed before the chosen level is
		// turned on.
		OldLevelDataClean ();

		if (LevelSceneObjs [num] != null) 
		{
			LevelSceneObjs [num].SetActive (true);
			if (IS_DEBUG) 
			{
				Debug.Log ("LevelSceneObjs [num].SetActive (true);" + num);
			}
		} 
		else 
		{
			Debug.LogError("LevelsCtrl LoadLevel = "+num+ " In lvlList element is null !");
			return;
		}
		currentLevelPlay = LevelSceneObjs [num].GetComponent<CurrentLevel> ();
		// currentLevelNum changes only once the level object exists, so RestartLevel and
		// LoadNextLevel work from the last level that loaded.
		currentLevelNum = num;
		if (currentLevelPlay != null) 
		{
			currentLevelPlay.Init ();
		} 
		else 
		{
			Debug.LogError ("LevelsCtrl LoadLevel : currentLevelPlay == null");
		}

		PlayerSetPosition();
		if (WndCtrl.Instance)
		{
			WndCtrl.Instance.ShowGamePlayWnd();
		}

		if (GameData.Instance)
		{
			OneLevel lvldata = GameData.Instance.GetLevelSetup(currentLevelNum);
			if (LevelTimerCtrl.Instance)
			{
				// The countdown length is the level's SecondsForPass from the saved data.
				LevelTimerCtrl.Instance.TimerStart(lvldata.SecondsForPass);
			}
			else 
			{
				Debug.LogError("LevelTimerCtrl.Instance == null");
			}

		}
		else 
		{
			Debug.LogError("GameData.Instance == null");
		}

	}

	public void RestartLevel()
	{
		if (GoogleAnalytics.Instance)
		{
			GoogleAnalytics.Instance.LogEvent("Restart level ",currentLevelNum.ToString(),string.Empty,0);
		}
		LoadLevel(currentLevelNum,true);
	}

	public void StopAll()
	{
		OldLevelDataClean ();
	}

	void PlayerSetPosition()
	{
		Transform trans = currentLevelPlay.GetPlayerStartPos ();
		if (PlayerSpawner.Instance)
		{
			PlayerSpawner.Instance.Spawn(trans);

		}
	}



	public void LoadNextLevel()
	{
		// Loading the next level resets the restart count; past the last level, LoadLevel logs and
		// returns.
		LoadLevel (currentLevelNum+1,false);

	}	


	public int GetStarsCurrentLevel()
	{
		return calculatedStars;
	}


	public int GetCurrentLevelNum()
	{
		return currentLevelNum;
	}

	void LevelFinished()
	{
		calculatedStars = CalculateStars();
		if (GoogleAnalytics.Instance)
		{
			GoogleAnalytics.Instance.LogEvent("LevelFinished ", "Level = "+currentLevelNum, "Timer= "+LevelTimerCtrl.Instance.GetCurrentTimerVal(),1);
		}

		Debug.Log("Analliticts dada: LevelFinished  Level = "+currentLevelNum+ " Timer= "+LevelTimerCtrl.Instance.GetCurrentTimerVal());
		int levelsCount = 0 ;

		if (GameData.Instance)
		{
			// For the last level this index is past the list, and GameData only logs it.
			GameData.Instance.UnlockLevel(currentLevelNum+1);
			GameData.Instance.SetStars(currentLevelNum, calculatedStars);
			levelsCount = GameData.Instance.GetLevelsCount();
		}

		// With five levels, finishing index 4 shows the game win window, and indices 0 to 3 show
		// the level win window.
		if (currentLevelNum == (levelsCount-1)) // last level
		{
			WndCtrl.Instance.ShowGameWinWnd();
		}
		else 
		{
			WndCtrl.Instance.ShowLevelWinWnd();
		}
		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.EngineStop();
		}

	}

	public void LevelFail()
	{
		if (GoogleAnalytics.Instance)
		{
			GoogleAnalytics.Instance.LogEvent("LevelFailed ", "Level = "+currentLevelNum, "Timer= "+LevelTimerCtrl.Instance.GetCurrentTimerVal(),1);
		}

		Debug.Log("Analiticts dada: LevelFailed  Level = "+currentLevelNum+ " Timer= "+LevelTimerCtrl.Instance.GetCurrentTimerVal());
		if (WndCtrl.Instance)
		{
			WndCtrl.Instance.ShowLevelFailWnd();
		}
	}

	/// <summary>
	/// Stars come from two checks: the timer has not ended, and all waypoints are passed. Both give
	/// 3, one gives 2, neither gives 1. A missing timer or level leaves its check false. The three
	/// cases cover every combination, so the final return of -1 is not reached.
	/// </summary>
	int CalculateStars()
	{
		int stars = -1;
		bool isTimeOk = false;
		bool IsAllWaypointOk = false;

		Debug.Log("CalculateStars: current stars = "+stars);

		if (LevelTimerCtrl.Instance)
		{
			if (LevelTimerCtrl.Instance.IsTimerEnded()) 
			{
				isTimeOk = false;
				Debug.Log("CalculateStars : IsTimerEnded");
			}
			else 
			{
				isTimeOk = true;
			}
		}

		if (currentLevelPlay)
		{
			if (!currentLevelPlay.IsAllWaypointsChecked())
			{
				IsAllWaypointOk = false; 
				Debug.Log("CalculateStars : IsAllWaypointOk == false");
			}
			else 
			{
				IsAllWaypointOk = true;
			}
		}

		if (isTimeOk && IsAllWaypointOk) 
		{
			Debug.Log("Calc stars; isTimeOk == true && IsAllWaypointOk == true return = 2");
			stars = 3;
			return stars;
		}

		if (!isTimeOk && !IsAllWaypointOk) 
		{
			Debug.Log("Calc stars: isTimeOk == false && IsAllWaypointOk == false return = 2");
			stars = 1;
			return stars;
		}

		if ((!isTimeOk && IsAllWaypointOk) || (isTimeOk && !IsAllWaypointOk)) 
		{
			Debug.Log("Calc stars: isTimeOk == false || IsAllWaypointOk == false return = 2");
			stars = 2;
			return stars;
		}
		return stars;
	}

	public void CurrentLevelWaypointChecked()
	{
		if (currentLevelPlay != null) 
		{
			currentLevelPlay.WayPointFinished ();
		} 
		else 
		{
			Debug.LogError ("LevelsCtrl CurrentLevelWaypointChecked : currentLevelPlay == null");

		}

	}

	public void FinishZoneChecked()
	{
		if (IS_DEBUG) {Debug.Log("LevelsCtrl FinishZoneChecked "+currentLevelPlay.GetCurrentLevelName());}
		if (AnaliticsGame.Instance)
		{
			AnaliticsGame.Instance.Log("Level finished "+currentLevelPlay.GetCurrentLevelName());
		}
		LevelFinished();
	}

	void OldLevelDataClean()
	{
		for (int num = 0; num < LevelSceneObjs.Count; num++) 
		{
			if (LevelSceneObjs[num] != null)
			{
				LevelSceneObjs[num].SetActive(false); 
			}
		}
		if (PlayerSpawner.Instance)
		{
			PlayerSpawner.Instance.KillPlayer();
			PlayerSpawner.Instance.KillCrushed();
		}
	}

	public void Play(int levelnum)
	{
		LoadLevel(levelnum, false);
	}

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
	}

}
