/*
 * Holds per-level progress (lock state, stars, time limit) and persists the whole Levels list as
 * one XML string under the "PlayerData" preference key. The chosen plane and the control scheme
 * are stored under their own keys. On Start the saved list replaces the one set in the inspector,
 * or the inspector list is saved as the first copy; an optional flag erases the saved data first.
 * UnlockLevel and SetStars rewrite the whole saved list after each change.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameData : MonoBehaviour
{
	public static GameData Instance;
	public  bool ClenDataSavedDataEveryStart;
	public bool UnockAllLevelsForDebug;
	public List<OneLevel> Levels;

	int lastUnlockedLevel;
	int currentPlain;


	public int GetLastUnlockedLevel() 
	{
		// Scans from the last level down and returns the first unlocked index: with three levels
		// where only 0 and 1 are unlocked it returns 1. If all are locked the loop ends with num
		// at 0, and an empty list skips the loop; both return 0.
		int num = 0;
		int lvl_count = Levels.Count-1;
		Debug.Log("GameData GetLastUnlockedLevel in all count = "+lvl_count);
		for (int i = lvl_count; i >=0; i--)
		{
			num = i;
			if (!Levels[i].IsLocked) {return num;}
		}
		return num;
	}

	public void SetCurrentPlain(int num) {currentPlain = num; 
		RefreshCurrentSkinPlayer(num); 
		PlayerPrefs.SetInt("CurrentPlain", num);  }
	public int GetCurrentPlain() 
	{ 
		int num = 0;
		if (PlayerPrefs.HasKey("CurrentPlain"))
		{
			num = PlayerPrefs.GetInt("CurrentPlain");
			// Reading the stored plane also pushes it to the current skin, so the displayed skin
			// follows the returned value, which defaults to 0.
			RefreshCurrentSkinPlayer(num); 
			return num;
		}
		RefreshCurrentSkinPlayer(num); 
		return num;
	}

	void RefreshCurrentSkinPlayer(int num)
	{
		if (CurrentSkinPlayer.Instance)
		{
			CurrentSkinPlayer.Instance.SetCurrentSkinNum(num);
		}
	}

	public int GetControls()
	{
		int controls_type = 0;
		if (PlayerPrefs.HasKey("Controls")) 
		{ 		
			controls_type = PlayerPrefs.GetInt("Controls",0);
			return controls_type; 
		}
		else 
		{ 
			return 0; 
		}
	}

	public void SetControls(int num)
	{
		PlayerPrefs.SetInt("Controls",num);
	}

	public int GetLevelsCount()
	{
		return Levels.Count;
	}

	public OneLevel GetLevelSetup(int levelNum)
	{
		// Returns a fresh copy, so edits to the result leave Levels unchanged; an index past the
		// end yields a default entry with IsLocked false and zero values.
		OneLevel lvl = new OneLevel();

		if (levelNum < Levels.Count)
		{
			lvl.IsLocked = Levels [levelNum].IsLocked;
			lvl.FinishedStars = Levels [levelNum].FinishedStars;
			lvl.SecondsForPass = Levels [levelNum].SecondsForPass;
		}
		else 
		{
			Debug.LogError ("Cant GetLevelSetup num=" + levelNum + " > Levels.Count count is=" + Levels.Count);
		}
		return lvl;
	}

	public void UnlockLevel(int levelNum)
	{
		if (levelNum < Levels.Count)
		{
			Levels[levelNum].IsLocked = false;

			SavePlayerData(); 
		}
		else 
		{
			Debug.LogError("Cant unlock level num="+levelNum+" > Levels.Count count is="+Levels.Count);
		}
	}

	public void SetStars(int levelNum, int stars)
	{
		if (levelNum < Levels.Count)
		{
			Levels [levelNum].FinishedStars = stars;
			SavePlayerData();
		}
		else 
		{
			Debug.LogError ("Cant unlock level num=" + levelNum + " > Levels.Count count is=" + Levels.Count);
		}
	}

	void EraseLevelData()
	{
		if (PlayerPrefs.HasKey("PlayerData"))
		{
			PlayerPrefs.DeleteKey("PlayerData");
		}
	}

	void SavePlayerData()
	{
		Debug.Log ("Player Data Saving...");
		string exportString = string.Empty;


		exportString = XMLSaveRead.SerializeObject(Levels); 
		Debug.Log(exportString);
		PlayerPrefs.SetString ("PlayerData", exportString);
	}

	void RefreshPlayerData()
	{
		if (PlayerPrefs.HasKey ("PlayerData"))
		{
			string importString = PlayerPrefs.GetString ("PlayerData");

			Levels = XMLSaveRead.DeserealizeObject<List<OneLevel>>(importString);
		}
		else
		{
			Debug.Log("No player data saved");
			SavePlayerData();// create new;
		}
	}

	// Use this for initialization
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if (ClenDataSavedDataEveryStart)
		{
			Debug.LogError("SAVED DATA DELETED disable it in build");
			EraseLevelData();
		}
		RefreshPlayerData();

	}
}



[System.Serializable]
public class OneLevel
{
	public bool IsLocked;
	public int SecondsForPass;
	public int FinishedStars;

}

public class LevelData
{
	List<OneLevel> LevelsList = new List<OneLevel>();
}
