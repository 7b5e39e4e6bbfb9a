/*
 * Checks the menu flow: the start window and level list, how saved stars and locks appear on the
 * level items, which level is selected, plane choice and its unlock thresholds, and what Play does
 * for the tutorial and for later levels. Saved progress is set up directly through GameData before
 * the menu is opened, so the list is built from that saved state. Level items are named from 1, so
 * item [1] stands for level index 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void StartWindowOpensTheLevelListAndBackReturns()
	{
		Assert.True(IsActive("StartAppWnd"));
		Play("StartAppWnd PlayClick");
		Assert.True(IsActive("LevelSelectWnd"));
		Assert.False(IsActive("StartAppWnd"));
		Play("LevelSelectWnd ClickedBack");
		Assert.True(IsActive("StartAppWnd"));
		Assert.False(IsActive("LevelSelectWnd"));
	}

	[Fact]
	public void LevelListShowsSavedLocksAndStarsSelectsTheLastUnlockedAndIgnoresLockedClicks()
	{
		// Two stars on index 0 and index 1 unlocked give item [1] two lit stars, item [2] open and
		// selected as the last unlocked level, and item [3] locked.
		GameData.Instance.SetStars(0, 2);
		GameData.Instance.UnlockLevel(1);
		Play("StartAppWnd PlayClick");
		Assert.Equal(GameScene.LevelsCount, EngineLoop.SceneObjects().Count(o => o.name == "LevelItem(Clone)" && o.activeInHierarchy));
		Assert.Equal("1", Child("LevelItem(Clone)[1]", "LevelNum").GetComponent<UILabel>().text);
		Assert.Equal(new[] {true, true, false}, Stars("LevelItem(Clone)[1]"));
		Assert.False(Child("LevelItem(Clone)[2]", "Locked").activeSelf);
		Assert.True(Child("LevelItem(Clone)[3]", "Locked").activeSelf);
		Assert.True(Child("LevelItem(Clone)[2]", "Selected").activeSelf);

		// Clicking a locked item must leave the selection where it was.
		Play("LevelItem(Clone)[3] OnClick");
		Assert.True(Child("LevelItem(Clone)[2]", "Selected").activeSelf);
		Assert.False(Child("LevelItem(Clone)[3]", "Selected").activeSelf);
		Play("LevelItem(Clone)[1] OnClick");
		Assert.True(Child("LevelItem(Clone)[1]", "Selected").activeSelf);
		Assert.False(Child("LevelItem(Clone)[2]", "Selected").activeSelf);
		Play("LevelSelectWnd ClickedBack", "StartAppWnd PlayClick", "wait 0.1");
		// Reopening the list must reuse its items: the total, inactive ones included, is still
		// LevelsCount.
		Assert.Equal(GameScene.LevelsCount, EngineLoop.SceneObjects().Count(o => o.name == "LevelItem(Clone)"));
	}

	[Fact]
	public void LockedPlaneShowsItsInfoAndAnUnlockedOneIsChosenSavedAndFlown()
	{
		// With no progress, Plain_01 is locked, so clicking it only shows its info and keeps plane
		// 0 selected.
		Play("StartAppWnd PlayClick", "LevelSelectWnd ClickedPlain_01");
		Assert.True(IsActive("Plain1LockedInfo"));
		Assert.True(IsActive("Plain0Selected"));
		Assert.False(IsActive("Plain1Selected"));

		// Unlocking index 5 opens plane 1 but not plane 2.
		GameData.Instance.UnlockLevel(5);
		Play("LevelSelectWnd ClickedBack", "StartAppWnd PlayClick");
		Assert.False(IsActive("Plain1Lock"));
		Assert.True(IsActive("Plain2Lock"));
		Play("LevelSelectWnd ClickedPlain_01");
		Assert.True(IsActive("Plain1Selected"));
		Assert.False(IsActive("Plain0Selected"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlain"));

		Play("LevelsCtrl Play 1", "wait 0.1");
		Assert.True(IsActive("Skin1"));
		Assert.False(IsActive("Skin0"));
		// The chosen plane's skin and a MaxForce of 200 are expected once a level is flown.
		Assert.Equal(200, AirBusCtrl.Instance.MaxForce);
	}

	[Fact]
	public void PlanesTwoAndThreeUnlockAtLevelIndexTenAndFifteen()
	{
		// Index 9 is one short of the threshold, so plane 2 still shows its lock.
		GameData.Instance.UnlockLevel(9);
		Play("StartAppWnd PlayClick", "LevelSelectWnd ClickedPlain_02");
		Assert.True(IsActive("Plain2LockedInfo"));
		Assert.True(IsActive("Plain2Lock"));

		GameData.Instance.UnlockLevel(10);
		Play("LevelSelectWnd ClickedBack", "StartAppWnd PlayClick", "LevelSelectWnd ClickedPlain_02", "LevelSelectWnd ClickedPlain_03");
		Assert.True(IsActive("Plain2Selected"));
		Assert.False(IsActive("Plain2Lock"));
		Assert.True(IsActive("Plain3Lock"));
		Assert.True(IsActive("Plain3LockedInfo"));

		GameData.Instance.UnlockLevel(15);
		Play("LevelSelectWnd ClickedBack", "StartAppWnd PlayClick", "LevelSelectWnd ClickedPlain_03");
		Assert.True(IsActive("Plain3Selected"));
		Assert.False(IsActive("Plain3Lock"));
	}

	[Fact]
	public void PlayOpensControlsForTheTutorialAndLoadsAnyOtherLevel()
	{
		// With only the tutorial available, Play opens the controls window instead of a level.
		Play("StartAppWnd PlayClick", "LevelSelectWnd ClickedPlay");
		Assert.True(IsActive("ControlsWnd"));
		Assert.False(IsActive("Level1"));

		// Once index 1 is unlocked, Play asks for an ad and loads Level2 with a fresh plane,
		// counter and waypoint colors.
		GameData.Instance.UnlockLevel(1);
		Play("WndCtrl ShowLevelSelectWnd");
		Printed();
		Play("LevelSelectWnd ClickedPlay");
		Assert.Contains("MyAdsCtrl ShowAds", Printed());
		Assert.True(IsActive("GamePlayWnd"));
		Assert.True(IsActive("Level2"));
		Assert.False(IsActive("Level1"));
		Assert.Equal(0, Plane().position.z);
		Assert.Equal("0/2", Text("WaypointsLabel"));
		Assert.True(Child("Waypoint1", "Green").activeSelf);
		Assert.True(Child("Waypoint2", "Red").activeSelf);
		Play("wait 1");
		Assert.Equal("31", Text("TimerLabel"));
	}
}
