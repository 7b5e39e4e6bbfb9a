using UnityEngine;



// levels are stored in ini file, read on GameData script
// how to make new level - read GameData.cs 

public class LevelSelectWnd : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake. OnClickLevelSelect uses it to report level clicks back to this window.
	/// </summary>
	public static LevelSelectWnd Instance;// singleton pattern

    public UIGrid GridItems;
    public GameObject OneItemPref;

    public GameObject LockedLabelInfo01;
    public GameObject LockedLabelInfo02;
    public GameObject LockedLabelInfo03;

    /// <summary>
    /// When set, every plane check uses the index of the last level as the unlock limit, and a
    /// warning object is shown.
    /// </summary>
    public bool UnlockAllPlanesForTests;
    public GameObject WarningUnlockedPlanesObj;// dispayed when unlockedall = true
	
	
	// GUI plane switch
	public GameObject Plain0_SpriteSelect;
	public GameObject Plain1_SpriteSelect;
	public GameObject Plain2_SpriteSelect;
	public GameObject Plain3_SpriteSelect;

    public bool IS_DEBUG = true;

    /// <summary>
    /// Plane index from 0 to 3. SetSelectedPlainToGUI highlights only these values.
    /// </summary>
    private int currentPlane;


	public GameObject PlainLockSprite_1;
	public GameObject PlainLockSprite_2;
	public GameObject PlainLockSprite_3;

    private LevelScrollItem markedItem;// marked as last clicked item
    /// <summary>
    /// The level number comes from LevelScrollItem.GetLevelNum of the marked item. 0 opens the
    /// controls window instead of starting a level.
    /// </summary>
    private int selectedLevel;//My number, not levelsCtrl nup

    void Awake()
    {
        // Assigned before OnEnable runs, so the OnEnable check can find this instance on the first
        // showing.
        Instance = this;

        //Hide locked labels on awake, its show on click locked plans
        if (LockedLabelInfo01)
        {
            LockedLabelInfo01.SetActive(false);
        }

        if (LockedLabelInfo02)
        {
            LockedLabelInfo02.SetActive(false);
        }

        if (LockedLabelInfo03)
        {
            LockedLabelInfo03.SetActive(false);
        }
    }

    void Start()
    {
        RefreshUnlockTests();
    }

    // Show or hide warning unlocked planes on UI
    private void RefreshUnlockTests()
    {
        if(UnlockAllPlanesForTests)
        {
            ShowWarningUnlockedPlanes();
        }
        else
        {
            HideWarningUnlockedPlanes();
        }
    }

    // Hide warning locked planes on UI
    private void HideWarningUnlockedPlanes()
    {
        if (WarningUnlockedPlanesObj)
        {
            WarningUnlockedPlanesObj.SetActive(false);
        }
        else
        {
            Debug.LogError("LevelSelectWnd: HideWarningUnlockedPlanes ");
        }
    }

    // Show warning locked planes on UI
    private void ShowWarningUnlockedPlanes()
    {
        if (WarningUnlockedPlanesObj)
        {
            WarningUnlockedPlanesObj.SetActive(true);
        }
        else
        {
            Debug.LogError("LevelSelectWnd: ShowWarningUnlockedPlanes ");
        }
    }

    // READ PLANE ID From settings on restart
    private void SetSelectedPlaneOnEnable()
    {
        currentPlane = 0;

        if(GameData.Instance)
        {
            currentPlane = GameData.Instance.GetCurrentPlain();
        }

        SetSelectedPlainToGUI();
    }

    // select unlocked plane and send to settings
    public void ClickedPlain_00()
    {
        if(IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedPlain_00");
        }

        currentPlane = 0;
        SetSelectedPlainToGUI(); 

        if (GameData.Instance)
        {
            GameData.Instance.SetCurrentPlain(currentPlane);
        }

        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }
    }

    // select unlocked plane and send to settings, locked plane = nothing display locked info
    public void ClickedPlain_01()
    {
       
          
	    if(SndCtrl.Instance)
	    {
        SndCtrl.Instance.ButtonClick();
	    }
        
        
        if (IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedPlain_01");
        }

        // until 5 levels locked
        int limit = 0;

        if (GameData.Instance)
        {
            limit = GameData.Instance.GetLastUnlockedLevel();
        }
        else
        {
            Debug.LogError("LockedPlainsRefreshUIOnEnable GameData.Instance == null");
        }

        // This override reads GameData without a null check, unlike the lookup above.
        if(UnlockAllPlanesForTests)
        {
            limit = GameData.Instance.GetLevelsCount() - 1;
        }

        // When the plane is locked, the info label is shown and the selection and saved plane stay
        // unchanged.
        if (limit < 5)
        {
            // plane locked
            if (LockedLabelInfo01)
            {
                LockedLabelInfo01.SetActive(true);
            }

            return;
        }

		
        // unlocked by user
        currentPlane = 1;
        SetSelectedPlainToGUI();

        if (GameData.Instance)
        {
            GameData.Instance.SetCurrentPlain(currentPlane);
        }
		
		
    }


    // select unlocked plane and send to settings, locked plane = nothing display locked info
    public void ClickedPlain_02()
    {
		if(SndCtrl.Instance)
		{
        SndCtrl.Instance.ButtonClick();
		}
		
		
        if (IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedPlain_01");
        }

        // until 10 levels locked
        int limit = 0;

        if (GameData.Instance)
        {
            limit = GameData.Instance.GetLastUnlockedLevel();
        }
        else
        {
            Debug.LogError("LockedPlainsRefreshUIOnEnable GameData.Instance == null");
        }

        if (UnlockAllPlanesForTests)
        {
            limit = GameData.Instance.GetLevelsCount() - 1;
        }

        // Same rule as plane 1, with a limit of 10.
        if (limit < 10)
        {
            // plane locked
            if (LockedLabelInfo02)
            {
                LockedLabelInfo02.SetActive(true);
            }

            return;
        }

        // unlocked by user
        currentPlane = 2;
        SetSelectedPlainToGUI();

        if (GameData.Instance)
        {
            GameData.Instance.SetCurrentPlain(currentPlane);
        }
    }

    // select unlocked plane and send to settings, locked plane = nothing display locked info
    public void ClickedPlain_03()
    {
		if(SndCtrl.Instance)
		{
        SndCtrl.Instance.ButtonClick();
		}
		
		
        if (IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedPlain_01");
        }

        // until 15 levels locked
        int limit = 0;

        if (GameData.Instance)
        {
            limit = GameData.Instance.GetLastUnlockedLevel();
        }
        else
        {
            Debug.LogError("LockedPlainsRefreshUIOnEnable GameData.Instance == null");
        }

        if (UnlockAllPlanesForTests)
        {
            limit = GameData.Instance.GetLevelsCount() - 1;
        }

        // Same rule as plane 1, with a limit of 15.
        if (limit < 15)
        {
            // plane locked
            if (LockedLabelInfo03)
            {
                LockedLabelInfo03.SetActive(true);
            }

            return;
        }

        // unlocked by user
        currentPlane = 3;
        SetSelectedPlainToGUI();

        if (GameData.Instance)
        {
            GameData.Instance.SetCurrentPlain(currentPlane);
        }
    }

	
	
	//FROM currentPlane set selected plain sprite
	private void SetSelectedPlainToGUI()
	{
		// If any of the four sprites is missing, nothing is changed, so the highlight can stay out
		// of date.
		if(!Plain0_SpriteSelect || !Plain1_SpriteSelect || !Plain2_SpriteSelect || !Plain3_SpriteSelect)
		{
			Debug.LogError("SetSelectedPlainToGUI plain sprites not seted on UI");
			return;
		}
		
		// All four are cleared first so that only one highlight stays visible.
		Plain0_SpriteSelect.SetActive(false);
		Plain1_SpriteSelect.SetActive(false);
		Plain2_SpriteSelect.SetActive(false);
		Plain3_SpriteSelect.SetActive(false);
		
		if(currentPlane == 0)
		{
			Plain0_SpriteSelect.SetActive(true);
		}
		
		if(currentPlane == 1)
		{
			Plain1_SpriteSelect.SetActive(true);
		}
		
		if(currentPlane == 2)
		{
			Plain2_SpriteSelect.SetActive(true);
		}
		
		if(currentPlane == 3)
		{
			Plain3_SpriteSelect.SetActive(true);
		}
	}

	
	/// <summary>
	/// Uses the same 5/10/15 limits as the ClickedPlain handlers. If the limit is below 5, no
	/// branch runs and the lock sprites keep their editor or previous state. For example, a limit
	/// of 12 hides locks 1 and 2 and shows lock 3.
	/// </summary>
	private void LockedPlainsRefreshUIOnEnable()// load last level record and setact plain locked sprites
	{
		if(!PlainLockSprite_1 || !PlainLockSprite_2 || !PlainLockSprite_3)
		{
			Debug.LogError("LockedPlainsRefreshUI PlainLockSprite not seted in editor");
			return;
		}
		
		int limit= 0;
		
        if (GameData.Instance)
        {
            limit = GameData.Instance.GetLastUnlockedLevel();
        }
        else
        {
            Debug.LogError("LockedPlainsRefreshUIOnEnable GameData.Instance == null");
        }

        if (UnlockAllPlanesForTests)
        {
            limit = GameData.Instance.GetLevelsCount() - 1;
        }
        // plane 1
		if(limit >= 5)
		{
			PlainLockSprite_1.SetActive(false);
			PlainLockSprite_2.SetActive(true);
			PlainLockSprite_3.SetActive(true);
		}
		// plane 2
		if(limit >= 10)
		{
			PlainLockSprite_1.SetActive(false);
			PlainLockSprite_2.SetActive(false);
			PlainLockSprite_3.SetActive(true);
		}
		
		//plane 3
		if(limit >= 15)
		{
			PlainLockSprite_1.SetActive(false);
			PlainLockSprite_2.SetActive(false);
			PlainLockSprite_3.SetActive(false);
		}
		
		
	}

    //Init ui copy prefab one lvl of scroll view to grid
    private void BuildGrid()
    {
        Debug.Log("LevelSelectWnd: BuildGrid");

        if(GridItems == null)
        {
            Debug.LogError("LevelSelectWnd BuildGrid : GridItems == null");
            return;
        }

        // Earlier items are deactivated and destroyed, so every rebuild leaves one set of items
        // under the grid; the template stays.
        foreach(Transform item in GridItems.transform)
        {
            if(item)
            {
                item.gameObject.SetActive(false);
                if(item.gameObject != OneItemPref) { Destroy(item.gameObject); }
            }
        }



        // Stays 0 without GameData. In that case the loop creates no items and no level gets
        // selected.
        int instanceCount = 0;

        // level count from gameData
        if (GameData.Instance)
        {
            instanceCount = GameData.Instance.GetLevelsCount();
            Debug.Log("LevelSelectWnd: BuildGrid: level count: " + instanceCount);
        }
        else
        {
            Debug.LogError("LevelSelectWnd : GameData.Instance == null");
        }
            

        
        if (OneItemPref== null)
        {
            Debug.LogError("LevelSelectWnd BuildGrid : OneItemPref == null");
            return;
        }

        // Mark last level unlocked
        int lastUnlockedLevel = 0;

        if(GameData.Instance)
        {
            lastUnlockedLevel = GameData.Instance.GetLastUnlockedLevel();
        }
        else
        {
            Debug.LogError("MarkLastUnlockedLevel: ameData.Instance == null");
        }

        // The item whose index equals the last unlocked level is selected automatically after
        // building.
        GameObject unlockedItem = null;

        //Instance count = count level
        for (int i = 0; i <= instanceCount - 1; i++)
        {
            // Prefab instances are made active explicitly, because the template itself is
            // deactivated after the loop.
            GameObject oneItem = Instantiate(OneItemPref, Vector3.zero, Quaternion.identity) as GameObject;

            if(oneItem == null)
            {
                Debug.LogError("Instanced one item grid is null");
                return;
            }

            oneItem.SetActive(true);
            
            oneItem.transform.parent = GridItems.transform;
            // Reset after reparenting so the item keeps its prefab size inside the grid.
            oneItem.transform.localScale = Vector3.one;

            SetupOneItem(oneItem, i);

            if(i == lastUnlockedLevel)
            {
                unlockedItem = oneItem;
            }

        }

        // Hides the template in case it sits among the grid children.
        OneItemPref.SetActive(false);
		
		// ! need this because first set setsctive after buildgrid = scrollview clipping dont work
        GridItems.enabled = true;
        GridItems.Reposition();

        if(unlockedItem)
        {
            // Going through the click handler also sets selectedLevel and plays a click sound.
            ClickedSelectLevel(unlockedItem);
        }
    }

    //setup one item grid prefab from levelScrollItem script
    private void SetupOneItem(GameObject item, int level)
    {
        if(item.GetComponent<LevelScrollItem>() == null)
        {
            Debug.LogError("SetupOneItem : item.GetComponent<LevelScrollItem> () == null");
            return;
        }

        LevelScrollItem levelScrollItem = item.GetComponent<LevelScrollItem> ();
        // The default OneLevel is used when GameData is missing.
        OneLevel oneLevel = new OneLevel();
        
		if(levelScrollItem == null)
		{
			Debug.LogError("LevelSelectWnd SetupOneItem : LevelScrolItem comp = null");
			return;
		}
	
		
		
        if (GameData.Instance)
        {
            oneLevel = GameData.Instance.GetLevelSetup(level);
        }
        else
        {
            Debug.LogError("LevelSelectWnd : SetupOneItem : GameData.Instance == null");
        }

        levelScrollItem.Setup(level, oneLevel.IsLocked, oneLevel.FinishedStars);


    }

    //on button play start level
    public void ClickedPlay()
    {
        // An ad is requested on every play press before anything else happens, including when
        // level 0 opens the controls window.
        if (MyAdsCtrl.Instance)
        {
            MyAdsCtrl.Instance.ShowAds();
        }

        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }


        if(IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedPlay");
        }

        if(selectedLevel == 0)
        {
            if(WndCtrl.Instance)
            {
                WndCtrl.Instance.ShowConrolsWnd();
            }
            return;
        }


        if (LevelsCtrl.Instance != null)
        {
            LevelsCtrl.Instance.Play(selectedLevel);
        }
        else
        {
            Debug.LogError("LevelSelectWnd ClickedPlay LevelsCtrl.Instance == null");
        }
    }

    //on button ret to main menu
    public void ClickedBack()
    {
        if(WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowStartAppWnd(); 
        }
    }

    //on button select plane class
    public void ClickedSelectPlain()
    {
        if(IS_DEBUG)
        {
            Debug.Log("LevelSelectWnd ClickedSelectPlain");
        }
    }

    //on button select plane class
    public void ClickedSelectPlain2()
    {

    }

    //on level clicked
    public void ClickedSelectLevel(GameObject clickedItem)
    {
        // Marking must happen first, because SetNumSelectedLevel reads markedItem.
        MarkSelectedItem(clickedItem);
        SetNumSelectedLevel();

        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }
    }

    // selected will be mark, select sprite show
    private void MarkSelectedItem(GameObject item)
    {
        //disable select sprite
        if(markedItem)
        {
            markedItem.SetEnableSelectSprite(false);
        }
        if (item.GetComponent<LevelScrollItem>())
        {
            LevelScrollItem script = item.GetComponent<LevelScrollItem>();

            script.SetEnableSelectSprite(true);
            markedItem = script;
        }
    }

    // last selected item
    private void SetNumSelectedLevel()
    {
        // Assumes an item has been marked already. If markedItem is null, this throws.
        selectedLevel = markedItem.GetLevelNum();
    }
	
	
	
	//refersh all screens - used on enable on first scene & on back to levels from game
	private void AllRefersh()
	{
        BuildGrid();
		LockedPlainsRefreshUIOnEnable();
		SetSelectedPlaneOnEnable();// set colored plane btn from last user selection
        if (LevelsCtrl.Instance)
        {
            LevelsCtrl.Instance.StopAll();
        }

        if(GridItems)
        {
            GridItems.Reposition();
        }
        else
        {
            Debug.LogError("GridItems == null");
        }
	}
	
	
	public void OnThisWndShow()
	{

        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.EngineStop();
        }

		AllRefersh();
	}
	
	
	
	//event on enable
	void OnEnable ()
	{
        // Calls through Instance, which Awake set to this object.
        if(Instance)
        {
            Instance.OnThisWndShow();
        }
	}
	
}
