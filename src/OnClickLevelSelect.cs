/*
 * Forwards a click on a level item to LevelSelectWnd as a selection, and ignores the click while
 * the item is flagged locked.
 */
using UnityEngine;

public class OnClickLevelSelect : MonoBehaviour 
{
    public bool isLocked;


	void OnClick () 
	{
        //disable select locked level
        if(isLocked)
        {
            return;
        }

        //On click call parents LevelSelectWnd.ClickedSelectLevel 
        if (LevelSelectWnd.Instance)
        {
            // Passes its own object so the window can mark it.
            LevelSelectWnd.Instance.ClickedSelectLevel(gameObject);
        }
        else
        {
            Debug.LogError("OnClickLevelSelect : evelSelectWnd.Instance == null");
        }
	}
}
