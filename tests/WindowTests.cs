/*
 * Checks the windows around a level: the win and fail windows lead to the store, the next level, a
 * restart or the level list; every third restart in a row asks for an ad; and pause freezes time
 * and sound and switches controls. The tutorial hints follow the chosen controls and the flight.
 * Each test starts from a level entered through the shared helpers.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WindowTests : SceneTest
{
	[Fact]
	public void WinAndFailWindowsLeadOnBackAndToTheStore()
	{
		StartLevel(1);
		FlyToFinish();
		Printed();
		// Next after winning index 1 loads Level3 and asks for an ad.
		Play("LevelWinWnd MoreGamesClicked", "LevelWinWnd ClickedNext");
		string printed = Printed();
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=", printed);
		Assert.Contains("MyAdsCtrl ShowAds", printed);
		Assert.True(IsActive("Level3"));
		Assert.True(IsActive("GamePlayWnd"));

		// Waiting 2.5 seconds releases the new level's start brake before the crash run.
		Play("wait 2.5");
		FlyIntoTheWall();
		// Restarting after a crash puts a fresh plane at z 0 and removes the wreck.
		Play("LevelFailWnd RestartPressed", "wait 0.1");
		Assert.True(IsActive("GamePlayWnd"));
		Assert.True(IsActive("Level3"));
		Assert.Equal(0, Plane().position.z);
		Assert.False(Exists("PlaneCrashed(Clone)"));

		// Leaving for the level list unloads both the level and the plane.
		Play("WndCtrl ShowLevelFailWnd", "LevelFailWnd LevelListClicked", "wait 0.1");
		Assert.True(IsActive("LevelSelectWnd"));
		Assert.False(IsActive("Level3"));
		Assert.False(Exists("Plane(Clone)"));
	}

	[Fact]
	public void EveryThirdRestartInARowAsksForAnAdAndAFreshLoadStartsTheCountAgain()
	{
		StartLevel(1);
		Printed();
		Play("LevelsCtrl RestartLevel", "LevelsCtrl RestartLevel");
		Assert.DoesNotContain("ShowAds", Printed());
		Play("LevelsCtrl RestartLevel");
		Assert.Contains("ShowAds", Printed());
		// The fourth restart opens a new count, Play clears it, and the next two restarts reach
		// only two, so no ad is asked for.
		Play("LevelsCtrl RestartLevel", "LevelsCtrl Play 1", "LevelsCtrl RestartLevel", "LevelsCtrl RestartLevel");
		Assert.DoesNotContain("ShowAds", Printed());
	}

	[Fact]
	public void PauseFreezesTimeAndSoundAndSwitchesControls()
	{
		StartLevel(1);
		Play("scroll Throttle 1", "wait 1", "show PauseWnd");
		Vector3 position = Plane().position;
		string timer = Text("TimerLabel");
		Play("wait 3");
		// Pause sets time scale and volume to 0, so the position and timer stay frozen over the
		// wait.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(position, Plane().position);
		Assert.Equal(timer, Text("TimerLabel"));
		Assert.True(IsActive("ButtonsSelected"));
		Assert.False(IsActive("CalibrateBtn"));

		Play("PauseWnd ClickedTiltControl");
		Assert.True(IsActive("TiltSelected"));
		Assert.False(IsActive("ButtonsSelected"));
		Assert.True(IsActive("CalibrateBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
		Play("PauseWnd ClickedButtonControl");
		Assert.False(IsActive("CalibrateBtn"));
		Assert.Equal(0, PlayerPrefs.GetInt("Controls"));

		Play("PauseWnd ClickedContinueGame", "wait 1");
		Assert.False(IsActive("PauseWnd"));
		Assert.True(IsActive("GamePlayWnd"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Plane().position.z > position.z);

		// Leaving the pause window for the level list must set time scale back to 1.
		Play("show PauseWnd", "PauseWnd ClickedLevels");
		Assert.True(IsActive("LevelSelectWnd"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TutorialHintsFollowTheControlTypeAndTheWaypoints()
	{
		// Tilt is switched off before the tutorial, so the button hint shows first.
		Play("StartAppWnd PlayClick", "LevelSelectWnd ClickedPlay", "ScModTiltCtrl SetDisableTilt", "LevelsCtrl Play 0", "wait 0.1");
		Assert.True(IsActive("TutorialButtonsHint"));
		Assert.False(IsActive("TutorialTiltHint"));
		Assert.False(IsActive("TutorialFinishHint"));

		Play("show PauseWnd", "PauseWnd ClickedTiltControl", "PauseWnd ClickedContinueGame");
		Assert.True(IsActive("TutorialTiltHint"));
		Assert.False(IsActive("TutorialButtonsHint"));

		// Eight seconds at full throttle passes both waypoints, which brings up the finish hint.
		Play("wait 2.5", "scroll Throttle 1", "wait 8");
		Assert.True(IsActive("TutorialFinishHint"));

		// Loading another level clears the tutorial hints.
		Play("LevelsCtrl Play 1");
		Assert.False(IsActive("TutorialTiltHint"));
		Assert.False(IsActive("TutorialFinishHint"));
	}
}
