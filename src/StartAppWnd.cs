/*
 * Handles the start screen's play button by playing the click sound and opening the level select
 * window through WndCtrl.
 */
using UnityEngine;


public class StartAppWnd : MonoBehaviour {
	
    //Event on play btn
    public void PlayClick()
    {
        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }

        if(WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowLevelSelectWnd(); 
        }
        else
        {
            Debug.LogError("StartAppWnd: PlayClick WndCtrl.Instance == null");
        }
    }
}
