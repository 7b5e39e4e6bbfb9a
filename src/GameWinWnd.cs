/*
 * Shows the earned star rating on a win screen and handles its buttons. Each time the object is
 * enabled, the current level's star count is read from LevelsCtrl. SetStars turns that count into
 * three on/off flags, and SetupStars applies them to paired lit and unlit star objects.
 */
using UnityEngine;


public class GameWinWnd : MonoBehaviour {
	
    public GameObject Star_1_on;
    public GameObject Star_2_on;
    public GameObject Star_3_on;

    public GameObject Star_1_off;
    public GameObject Star_2_off;
    public GameObject Star_3_off;
	
	

	// Set stars count - count must by 0-3
	private void SetStars(int count)
    {
        Debug.Log("LevelWinWnd SetStars = " + count);
        // Only counts 0 to 3 match a branch; any other value changes no star, so the objects keep
        // their previous state. For example, 2 lights stars one and two and leaves the third
        // unlit.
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
            // A missing reference is only logged; the remaining stars are still set.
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
            // Each unlit object gets the negated flag, so when both objects of a pair are
            // assigned, exactly one of them is active.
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
	
    //Event on level list 
    public void ClickedLevelList()
    {
        // The sound and the window switch are each skipped when their controller instance is
        // absent.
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
        // Without LevelsCtrl the stars stay as they were last set.
        if(LevelsCtrl.Instance)
        {
            SetStars(LevelsCtrl.Instance.GetStarsCurrentLevel());
        }
	}

}
