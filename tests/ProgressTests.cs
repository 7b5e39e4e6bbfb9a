/*
 * Checks what outlasts a reload of the scene (stars, unlocks, the chosen plane and tilt control),
 * the option that clears saved data on start, the handling of out-of-range level indexes, and the
 * sounds, analytics lines and crash effects printed during play. A reload keeps the test's prefs
 * file, so state saved before GameScene.Load is read back afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
	[Fact]
	public void LevelsStarsPlaneAndControlsSurviveARestartOfTheProgram()
	{
		// The tutorial is reached through ClickedPlay, tilt is switched on, and the 2.5-second
		// wait releases the brake before FlyToFinish.
		Play("StartAppWnd PlayClick", "LevelSelectWnd ClickedPlay", "ScModTiltCtrl SetEnableTilt", "LevelsCtrl Play 0", "wait 2.5");
		FlyToFinish();
		GameData.Instance.SetCurrentPlain(3);

		// Reloads with the same prefs file, so only saved state survives.
		GameScene.Load();
		Play("StartAppWnd PlayClick");
		Assert.Equal(new[] {true, true, true}, Stars("LevelItem(Clone)[1]"));
		Assert.False(Child("LevelItem(Clone)[2]", "Locked").activeSelf);
		Assert.True(Child("LevelItem(Clone)[3]", "Locked").activeSelf);
		Assert.True(IsActive("Plain3Selected"));
		Assert.True(ScModTiltCtrl.Instance.IsTilt());
	}

	[Fact]
	public void ClenDataSavedDataEveryStartErasesSavedLevels()
	{
		GameData.Instance.UnlockLevel(3);
		EngineLoop.Reset();
		GameObject[] scene = GameScene.Build();
		// The flag is set on the built scene before it is loaded, so it is already on when the
		// scene starts and the unlocks saved just before are erased.
		scene.Single(o => o.name == "GameData").GetComponent<GameData>().ClenDataSavedDataEveryStart = true;
		EngineLoop.Load(scene);
		Play("wait 0.1");
		Assert.Equal(0, GameData.Instance.GetLastUnlockedLevel());
	}

	[Fact]
	public void OutOfRangeLevelIndexGivesADefaultLevelAndUnlocksNothing()
	{
		// LevelsCount is one past the last index; the test expects an unlocked default level with
		// 0 seconds.
		OneLevel level = GameData.Instance.GetLevelSetup(GameScene.LevelsCount);
		Assert.False(level.IsLocked);
		Assert.Equal(0, level.SecondsForPass);
		GameData.Instance.UnlockLevel(GameScene.LevelsCount);
		Assert.Equal(GameScene.LevelsCount, GameData.Instance.GetLevelsCount());
		// One "ERROR: Cant" line each for the lookup and for the unlock.
		Assert.Equal(2, Printed().Split("ERROR: Cant").Length - 1);
		Assert.Equal(0, GameData.Instance.GetLastUnlockedLevel());
	}

	[Fact]
	public void ClicksEngineWheelsAndCrashAreHeard()
	{
		Printed();
		Play("StartAppWnd PlayClick");
		Assert.Contains("AudioSource PlayOneShot: click", Printed());
		Play("LevelsCtrl Play 1", "wait 0.1");
		Assert.Contains("AudioSource Play: engine (loop)", Printed());
		Assert.True(SndCtrl.Instance.EngineSource.isPlaying);
		Play("wait 2.5", "scroll Throttle 0.5", "wait 0.1");
		// At half throttle the engine pitch is expected to be 1.0.
		Assert.Equal(1.0f, SndCtrl.Instance.EngineSource.pitch, 3);
		Play("Plane(Clone) HideWheels");
		Assert.Contains("AudioSource PlayOneShot: wheels", Printed());
		FlyIntoTheWall();
		Assert.Contains("AudioSource PlayOneShot: crash", Printed());
		Assert.False(SndCtrl.Instance.EngineSource.isPlaying);
	}

	[Fact]
	public void GameLevelAndButtonEventsAreLogged()
	{
		StartLevel(1);
		FlyToFinish();
		// ClickLog takes the window name and the button name as its two arguments.
		Play("AnaliticsBtnClicks ClickLog LevelWinWnd Next");
		string printed = Printed();
		Assert.Contains("GoogleAnalytics LogEvent: Load level  | 1", printed);
		Assert.Contains("put here G analitics LevelsCtrl LoadLevel = 1", printed);
		Assert.Contains("GoogleAnalytics LogEvent: LevelFinished  | Level = 1", printed);
		Assert.Contains("GoogleAnalytics LogEvent: Button click | LevelWinWnd | Next | 1", printed);
		Assert.Contains("AnaliticsBtnClicks ClickLog: LevelWinWnd Next", printed);

		// Debug off silences only the ClickLog print; analytics off then silences LogEvent as
		// well.
		AnaliticsBtnClicks.Instance.IS_DEBUG = false;
		Play("AnaliticsBtnClicks ClickLog LevelWinWnd Next");
		Assert.DoesNotContain("ClickLog:", Printed());
		AnaliticsBtnClicks.Instance.IS_EnabledAnaliticts = false;
		Play("AnaliticsBtnClicks ClickLog LevelWinWnd Next");
		Assert.DoesNotContain("LogEvent", Printed());
	}

	[Fact]
	public void ExplosionHidesItselfWreckForcesStopAndFinishMeshIsHidden()
	{
		StartLevel(1);
		Assert.False(Obj("FinishZone").GetComponent<MeshRenderer>().enabled);
		FlyIntoTheWall();
		Assert.True(IsActive("Explosion"));
		Assert.True(Obj("PlaneCrashed(Clone)").GetComponent<ConstantForce>().enabled);
		// Two seconds later the explosion has hidden itself and the wreck's constant force is off.
		Play("wait 2");
		Assert.False(IsActive("Explosion"));
		Assert.False(Obj("PlaneCrashed(Clone)").GetComponent<ConstantForce>().enabled);
	}
}
