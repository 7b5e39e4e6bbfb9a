using UnityEngine;


/// <summary>
/// Fail screen. Only the restart button plays a click sound. The level list button does not.
/// </summary>
public class LevelFailWnd : MonoBehaviour {
	

	//Event opens market via url
	public void MoreGamesClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=weltario");
	}



    //Event on level list 
    public void LevelListClicked()
    {
        if(WndCtrl.Instance)
        {
            WndCtrl.Instance.ShowLevelSelectWnd();
        }
    }

    //Event on restart button
    public void RestartPressed()
    {
        if (LevelsCtrl.Instance)
        {
            LevelsCtrl.Instance.RestartLevel();
        }

        if(SndCtrl.Instance)
        {
            SndCtrl.Instance.ButtonClick();
        }
    }
}
