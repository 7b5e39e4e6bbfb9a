using UnityEngine;

/// <summary>
/// The game play HUD: the cockpit overlay, and the forward/reverse gears button shown on the ground.
/// </summary>
public class GamePlayWnd : MonoBehaviour
{
	public static GamePlayWnd Instance;
	public GameObject CabineObj;
	public GameObject GearsButtonObj;
	public GameObject ReverseMarkObj;
	bool isGearsForward = true;

	public void ShowCabine(bool isShow)
	{
		if (CabineObj) { CabineObj.SetActive(isShow); }
		else { Debug.LogError("GamePlayWnd ShowCabine: CabineObj == null"); }
	}

	public void GearsButtonShow(bool isShow)
	{
		if (GearsButtonObj) { GearsButtonObj.SetActive(isShow); }
		else { Debug.LogError("GamePlayWnd GearsButtonShow: GearsButtonObj == null"); }
	}

	public void GearsResetOnStartGame()
	{
		isGearsForward = true;
		RefreshGears();
	}

	//event on gears button
	public void ClickedGears()
	{
		if (SndCtrl.Instance)
		{
			SndCtrl.Instance.ButtonClick();
		}
		isGearsForward = !isGearsForward;
		RefreshGears();
	}

	void RefreshGears()
	{
		if (ReverseMarkObj) { ReverseMarkObj.SetActive(!isGearsForward); }
		if (AirBusCtrl.Instance)
		{
			AirBusCtrl.Instance.SetGears(isGearsForward);
		}
	}

	void Awake()
	{
		Instance = this;
	}
}
