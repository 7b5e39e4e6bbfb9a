using UnityEngine;


public class PauseWnd : MonoBehaviour {


    public GameObject CalibrateBtnObj;
    public GameObject ButtonSelectedSprite;
    public GameObject TiltSelectedSprite;


   // event calibrate
    public void ClickedCalibrate()
    {
        PlaySnd();

        if (ScModTiltCtrl.Instance)
        {
            ScModTiltCtrl.Instance.CalibrateTilt();
        }
    }

    //on button continue
    //on back - continue
    public void ClickedContinueGame()
    {
        
        // Time and audio are restored before the game window is shown, so gameplay does not resume
        // frozen or muted.
        UnPauseTime();

        PlaySnd();
        //Resume
        if (WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowGamePlayWnd();
        }
    }

    //on button restart
    public void ClickedRestartGame()
    {
       // ! restart must be after unpauses time
        UnPauseTime();

        PlaySnd();

        if(WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowGamePlayWnd();

            if(LevelsCtrl.Instance)
            {
                LevelsCtrl.Instance.RestartLevel();
            }
        }
    }

    //on button levels
    public void ClickedLevels()
    {
        UnPauseTime();

        PlaySnd();


        if (WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowLevelSelectWnd();
        }
    }

    // event click on control tilt
    public void ClickedTiltControl()
    {
        PlaySnd();

        if (ScModTiltCtrl.Instance)
        {
            ScModTiltCtrl.Instance.SetEnableTilt();
        }
        else
        {
            Debug.LogError("PauseWnd ClickedTiltControl");
        }

        // The sprites are refreshed from the stored setting rather than from the click, so they
        // reflect what ScModTiltCtrl actually applied.
        RefreshControls();


        if(ScModTutorial.Instance)
        {
            ScModTutorial.Instance.RefreshOnPauseChanges();
        }
    }

    // event click on control button
    public void ClickedButtonControl()
    {
        PlaySnd();

        if (ScModTiltCtrl.Instance)
        {
            ScModTiltCtrl.Instance.SetDisableTilt();
        }
        else
        {
            Debug.LogError("PauseWnd ClickedButtonControl");
        }

        RefreshControls();


        if (ScModTutorial.Instance)
        {
            ScModTutorial.Instance.RefreshOnPauseChanges();
        }
    }

    // play btn sound on click
    private void PlaySnd()
    {
        if (SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }
    }

    // show/hide calibrate button - btn calibrate enable only for tilt control!
    private void ShowCalibrateBtn(bool value)
    {
        if(!CalibrateBtnObj)
        {
            Debug.LogError("PauseWnd: ShowCalibrateBtn: CalibrateBtnObj == null");
            return;
        }

        CalibrateBtnObj.SetActive(value);
    }

    // refresh sprites (selected or notselected) and enable disable calibrate btn
    private void RefreshControls()
    {
        bool isTilt = false;

        // By settings controller
        if (ScModTiltCtrl.Instance)
        {
            isTilt = ScModTiltCtrl.Instance.IsTilt();
        }
        else
        {
            Debug.LogError("PauseWnd RefreshControls ScModTiltCtrl.Instance == null");
        }

        // Both sprites are used without null checks. One of them is always active, depending on
        // the current control mode.
        ButtonSelectedSprite.SetActive(!isTilt);
        TiltSelectedSprite.SetActive(isTilt);

        ShowCalibrateBtn(isTilt);
    }

    // unpause
    private void UnPauseTime()
    {
        Time.timeScale = 1.0f;
		AudioListener.volume = 1.0f;
    }
	
	
     // on enable pause time
    void OnEnable()
    {
        RefreshControls();
        // Time and audio stop for as long as the pause window is active.
        Time.timeScale = 0f;
		AudioListener.volume = 0f;
    }

	//alway unpause when disabled !
    void OnDisable()
    {
        // unpause also when back to level select from game on Pause wnd
        UnPauseTime();
    }
}
