/*
 * Displays one entry of the level selection list: a one-based number label, a lock overlay, three
 * stars shown lit or unlit, and a selection highlight that Awake turns off. Setup stores the
 * zero-based level index for GetLevelNum and copies the lock state into the click handler
 * component.
 */
using UnityEngine;

public class LevelScrollItem : MonoBehaviour
{
	public UILabel LevelNum;

	public GameObject LockedSprite;
	public GameObject Star_1_on;
	public GameObject Star_2_on;
	public GameObject Star_3_on;
	public GameObject Star_1_off;
	public GameObject Star_2_off;
	public GameObject Star_3_off;
	public GameObject SelectedSprite;

	public OnClickLevelSelect ClickLevelSelectComponent;
	int curLevelNum; //index(level num-1)
	public void SetEnableSelectSprite(bool val)
	{
		if (SelectedSprite) { SelectedSprite.SetActive(val);}
		else 
		{
			Debug.LogError("LevelScrolItem SetEnableSelectSprite == null"); 
		}
	}

	public void Setup( int levelNum, bool isLocked, int stars)
	{
		SetLevelNum(levelNum);
		SetLevelLock(isLocked);
		SetStars(stars);
	}

	void SetLevelLock(bool isLocked)
	{
		//set show locked if true
		if (ClickLevelSelectComponent) {ClickLevelSelectComponent.isLocked = isLocked;}
		if (LockedSprite == null) { Debug.LogError ("LevelScrolItem SetLevelLock : LockedSprite == null"); return; }
		LockedSprite.SetActive(isLocked);

	}

	void SetLevelNum(int level)
	{
		if (LevelNum == null) 	{Debug.LogError ("LevelScrolItem SetLevelNum : LevelNum label = null");}
		int num = 0;
		// Index 0 is shown as "1", while curLevelNum keeps the zero-based value.
		num = level + 1;// show header not from 0
		LevelNum.text = num.ToString ();
		curLevelNum = level;
	}
		
	public int GetLevelNum()
	{
		return curLevelNum;
	}

	void SetStars(int count)
	{
		// Counts 0 to 3 choose how many stars are lit, from the first; any other count changes
		// nothing and leaves the previous star state.
		if (count == 0)
		{
			SetupStars(false,false,false);
		}
		if (count == 1)
		{
			SetupStars(true,false,false);
		}
		if (count == 2)
		{
			SetupStars(true,true,false);
		}
		if (count == 3)
		{
			SetupStars(true,true,true);
		}
	}

	/// <summary>
	/// Each star has an on object and an off object that are set to opposite states, so one of each
	/// pair is visible when both exist.
	/// </summary>
	void SetupStars(bool one, bool two, bool three)
	{
		if (Star_1_on) {Star_1_on.SetActive(one);}
		else {Debug.LogError("Star_1_on == false");}
		if (Star_2_on) {Star_2_on.SetActive(two);}
		else {Debug.LogError("Star_2_on == false");}
		if (Star_3_on) {Star_3_on.SetActive(three);}
		else {Debug.LogError("Star_3_on == false");}

		if (Star_1_off) {Star_1_off.SetActive(!one);}
		else {Debug.LogError("Star_1_off == false");}
		if (Star_2_off) {Star_2_off.SetActive(!two);}
		else {Debug.LogError("Star_2_off == false");}
		if (Star_3_off) {Star_3_off.SetActive(!three);}
		else {Debug.LogError("Star_3_off == false");}
	}

	void Awake()
	{
		SetEnableSelectSprite(false);
	}

	void Start()
	{
		
	}
}
