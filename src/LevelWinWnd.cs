/*
 * Drives the win screen shown after a level. On enable it lights as many stars as LevelsCtrl
 * reports for the current level, and for certain level numbers it announces a new plane. The
 * announcement swaps the level-list button for a planes button, so only one of the two is visible.
 * Next shows an ad, plays the click sound and asks LevelsCtrl for the following level, while the
 * level-list button returns to level select.
 */
using UnityEngine;


public class LevelWinWnd : MonoBehaviour {
	
    public GameObject Star_1_on, Star_2_on, Star_3_on;
    public GameObject Star_1_off, Star_2_off, Star_3_off;


    public GameObject NewPlainObj;
    public GameObject PlanesButtonObj;
    public GameObject LeveListButtonObj;
	
	
	// Set stars count - count must by 0-3
	private void SetStars(int count)
    {
        Debug.Log("LevelWinWnd SetStars = " + count);
        // Counts outside 0 to 3 fall through every branch and leave the stars unchanged; 3 lights
        // all three.
        if(count == 0)
        {
            SetupStars(false, false, false);
        }
        if(count == 1)
        {
            SetupStars(true, false, false);
        }
        if (count == 2)
        {
            SetupStars(true, true, false);
        }
        if (count == 3)
        {
            SetupStars(true, true, true);
        }
    }
	
	
	//if true show stars else off
    private void SetupStars(bool one, bool two, bool three)
    {
		// 1 star
        if(Star_1_on)
        {
            Star_1_on.SetActive(one);
        }
        else
        {
            // A missing object is logged and skipped, and the other stars are still set.
            Debug.LogError("Star_1_on == null");
        }
        if (Star_2_on)
        {
            Star_2_on.SetActive(two);
        }
        else
        {
            Debug.LogError("Star_2_on == null");
        }
        if (Star_3_on)
        {
            Star_3_on.SetActive(three);
        }
        else
        {
            Debug.LogError("Star_3_on == null");
        }
		// 1off
        if (Star_1_off)
        {
            // Unlit objects take the inverse flag, so each lit/unlit pair shows exactly one side.
            Star_1_off.SetActive(!one);
        }
        else
        {
            Debug.LogError("Star_1_off == null");
        }
        if (Star_2_off)
        {
            Star_2_off.SetActive(!two);
        }
        else
        {
            Debug.LogError("Star_2_off == null");
        }
        if (Star_3_off)
        {
            Star_3_off.SetActive(!three);
        }
        else
        {
            Debug.LogError("Star_3_off == null");
        }
    }
	
	
	//Event opens market via url
	public void MoreGamesClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=weltario");
	}
	
	
	public void NewPlainShow(bool isShow)
	{
		if(NewPlainObj)
		{
			NewPlainObj.SetActive(isShow);
		}
		// The buttons are switched even when NewPlainObj is unassigned.
		ShowButtonNewPlanes(isShow);
	}
	
	private void ShowButtonNewPlanes(bool isShow)
	{
		if(PlanesButtonObj)
		{
			PlanesButtonObj.SetActive(isShow);
		}
		if(LeveListButtonObj)
		{
			// The level-list button takes the opposite state, so passing true shows the planes
			// button and hides the level list.
			LeveListButtonObj.SetActive(!isShow);
		}
	}
	
	//event on button next
    public void ClickedNext()
    {
        if (MyAdsCtrl.Instance)
        {
            MyAdsCtrl.Instance.ShowAds();
        }




        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }
		
		
        if (LevelsCtrl.Instance)
        {
            LevelsCtrl.Instance.LoadNextLevel();
        }
    }

    //Event on level list 
    public void ClickedLevelList()
    {
        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }

        if(WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowLevelSelectWnd();
        }
    }

	
	void OnEnable ()
	{
        if(LevelsCtrl.Instance)
        {
            SetStars(LevelsCtrl.Instance.GetStarsCurrentLevel());
        }
		
		
		
		//if level  5 10 15 then active new new plane sprite
		int cLevel = 0;
		
		if(LevelsCtrl.Instance)
		{
			cLevel = LevelsCtrl.Instance.GetCurrentLevelNum();
			// These numbers are one below the thresholds 5, 10 and 15 that LevelSelectWnd compares
			// with the last unlocked level. Every other level hides the banner and restores the
			// level-list button.
			if(cLevel == 4 || cLevel == 9 || cLevel == 14)
			{
				NewPlainShow(true);
			}
			else
			{
				NewPlainShow(false);
			}
		}
	}

}
