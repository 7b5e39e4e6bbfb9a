/*
 * Checks flight on real scene loads: each test enters a level through the shared helpers, drives
 * the plane with throttle, brake, joystick, tilt and view commands, then reads physics state, HUD
 * labels, window visibility and printed log lines. Most tests start with StartLevel, whose
 * 2.5-second wait outlasts the start brake so the plane can move at once. Level results are
 * checked through the three star flags that Stars reads from a window's children. Tests that count
 * printed lines call Printed first so that only output from the steps under test is matched.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
	[Fact]
	public void ThrottleDrivesThePlaneAndEngineAndHudAndTheBrakeStopsIt()
	{
		StartLevel(1);
		// Three seconds at full throttle gives enough speed for every HUD and trail check below.
		Play("scroll Throttle 1", "wait 3");
		Assert.True(Plane().velocity.z > 15);
		// The test expects pitch 1.2 at full throttle; the half-throttle case in ProgressTests
		// expects 1.0.
		Assert.Equal(1.2f, SndCtrl.Instance.EngineSource.pitch, 3);
		// The speed label is the rounded speed as a percentage of 40; for example, a speed of 20
		// gives "50".
		Assert.Equal(Mathf.Round(Plane().velocity.magnitude / 40 * 100).ToString(), Text("SpeedLabel"));
		Assert.Equal("100", Text("AltLabel"));
		Assert.True(Obj("TrailLeft").GetComponent<TrailRenderer>().enabled);
		Assert.True(IsActive("GearsButton"));

		// Braking for five seconds is expected to bring the speed under 3 and switch the trails
		// off.
		Play("Plane(Clone) BrackePressed true", "wait 5");
		Assert.True(Plane().velocity.magnitude < 3);
		Assert.False(Obj("TrailLeft").GetComponent<TrailRenderer>().enabled);
	}

	[Fact]
	public void BrakeIsHeldForTwoSecondsAtStart()
	{
		// The level is entered by hand rather than through StartLevel, because StartLevel's
		// 2.5-second wait would hide the brake; 1.9 seconds after Play the plane must still be
		// still.
		Play("StartAppWnd PlayClick", "LevelsCtrl Play 1", "wait 0.1", "scroll Throttle 1", "wait 1.8");
		Assert.Equal(0, Plane().velocity.magnitude);
		Play("wait 1");
		// At 2.9 seconds the brake has let go, so the throttle set earlier moves the plane
		// forward.
		Assert.True(Plane().velocity.z > 0);
	}

	[Fact]
	public void ReverseGearDrivesBackwardsAndIsResetForTheNextPlane()
	{
		StartLevel(1);
		Play("GamePlayWnd ClickedGears", "scroll Throttle 1", "wait 4");
		Assert.True(IsActive("ReverseMark"));
		Assert.True(Plane().velocity.z < -5);
		// Restarting from the pause window must clear reverse, so a new plane starts in forward
		// gear.
		Play("show PauseWnd", "PauseWnd ClickedRestartGame", "wait 0.1");
		Assert.False(IsActive("ReverseMark"));
	}

	[Fact]
	public void WheelsHideThreeSecondsAfterRetractingAndShowAgain()
	{
		StartLevel(1);
		Printed();
		// The hide takes effect after three seconds: wheels are still shown at 2.9 seconds and
		// gone by 3.1.
		Play("Plane(Clone) HideWheels", "wait 2.9");
		Assert.True(IsActive("WheelsLeft"));
		Play("wait 0.2");
		Assert.False(IsActive("WheelsLeft"));
		Play("Plane(Clone) ShowWheels");
		Assert.True(IsActive("WheelsLeft"));
		// One wheels sound for the hide and one for the show make the two expected matches.
		Assert.Equal(2, Regex.Matches(Printed(), "PlayOneShot: wheels\n").Count);
		// Two hides a second apart, then a show: 2.5 seconds later the wheels must still be out,
		// so a pending hide is dropped once the wheels are shown again.
		Play("Plane(Clone) HideWheels", "wait 1", "Plane(Clone) HideWheels", "wait 1", "Plane(Clone) ShowWheels", "wait 2.5");
		Assert.True(IsActive("WheelsLeft"));
	}

	[Fact]
	public void JoystickAndCalibratedTiltSteerThePlane()
	{
		StartLevel(1);
		// Dragging the pivot 100 units right is the full deflection, so the X axis reads exactly
		// 1.
		Play("scroll Throttle 1", "wait 2", "JoyStick OnPressDownJoyStick", "drag JoyPivot 100 0", "wait 1.5");
		Assert.Equal(1, JoyStickCtrl.Instance.GetXaxis());
		Assert.True(Plane().rotation.eulerAngles.y > 5);
		Play("JoyStick OnPressUpJoyStick", "wait 2");
		Assert.True(JoyStickCtrl.Instance.GetXaxis() < 0.01f);

		// Calibrating at tilt 0.5 makes that tilt neutral, so after the restart the same tilt
		// keeps the heading at 0.
		Play("show PauseWnd", "PauseWnd ClickedTiltControl", "tilt 0.5 0 0", "PauseWnd ClickedCalibrate",
			"PauseWnd ClickedRestartGame", "wait 0.1", "scroll Throttle 1", "wait 4");
		Assert.Equal(0, Plane().rotation.eulerAngles.y, 3);
		Play("tilt -0.5 0 0", "wait 1");
		// Tilting to -0.5 turns the plane left; a negative yaw wraps in eulerAngles, so -10
		// degrees reads as 350, which is above 300.
		Assert.True(Plane().rotation.eulerAngles.y > 300);
	}

	[Fact]
	public void JoystickPivotAndAxesStayWithinTheBox()
	{
		StartLevel(1);
		// Dragging far past the box clamps X: the pivot stops at -100 and the axis at -1, while Y
		// = 30 stays inside and reads 30 / 100 = 0.3.
		Play("JoyStick OnPressDownJoyStick", "drag JoyPivot -500 30", "wait 0.1");
		Assert.Equal(-1, JoyStickCtrl.Instance.GetXaxis());
		Assert.Equal(0.3f, JoyStickCtrl.Instance.GetYaxis(), 3);
		Assert.Equal(-100, Obj("JoyPivot").transform.localPosition.x);
	}

	[Fact]
	public void ViewPointsThenCabinThenRoundAgain()
	{
		StartLevel(1);
		Camera main = Obj("MainCamera").GetComponent<Camera>();
		Play("scroll Throttle 1", "wait 3");
		Assert.Equal(Obj("ViewBehind").transform.position, main.transform.position);
		// Each ChangeView steps to the next view: behind, then side, then cabin, then back to
		// behind.
		Play("CameraRig ChangeView", "wait 0.1");
		Assert.Equal(Obj("ViewSide").transform.position, main.transform.position);
		Play("CameraRig ChangeView");
		Assert.True(IsActive("Cabine"));
		Assert.True(Obj("CabineCamera").GetComponent<Camera>().enabled);
		Assert.False(main.enabled);
		Play("CameraRig ChangeView", "wait 0.1");
		Assert.False(IsActive("Cabine"));
		Assert.True(main.enabled);
		Assert.Equal(Obj("ViewBehind").transform.position, main.transform.position);
	}

	[Fact]
	public void WaypointsCountInOrderAndTheNavigatorFollowsThem()
	{
		StartLevel(1);
		Play("scroll Throttle 1", "wait 5");
		Assert.Equal("1/2", Text("WaypointsLabel"));
		Assert.Same(Obj("Waypoint2").transform, RadarCtrl.Instance.GetTarget());
		// The navigator arrow is expected to sit at the plane's position.
		Assert.Equal(Plane().position, Obj("NavigatorArrow").transform.position);
		Play("wait 3");
		Assert.Equal("2/2", Text("WaypointsLabel"));
		Assert.Same(Obj("FinishZone").transform, RadarCtrl.Instance.GetTarget());
	}

	[Fact]
	public void OnlyTheGreenWaypointCounts()
	{
		StartLevel(1);
		// The plane is moved straight to z 160 and then to z 80; the count stays 0 until the plane
		// is at z 80, so a waypoint counts only while it is the current green one.
		Plane().position = new Vector3(0, 1, 160);
		Play("wait 0.5");
		Assert.Equal("0/2", Text("WaypointsLabel"));
		Plane().position = new Vector3(0, 1, 80);
		Play("wait 0.5");
		Assert.Equal("1/2", Text("WaypointsLabel"));
	}

	[Fact]
	public void StoppingInTheFinishZoneWinsThreeStarsAndUnlocksTheNextLevel()
	{
		StartLevel(1);
		// FlyToFinish passes both waypoints in time, so all three stars are expected.
		FlyToFinish();
		Assert.True(IsActive("LevelWinWnd"));
		Assert.Equal(new[] {true, true, true}, Stars("LevelWinWnd"));
		Assert.Equal(3, GameData.Instance.GetLevelSetup(1).FinishedStars);
		Assert.False(GameData.Instance.GetLevelSetup(2).IsLocked);
		Assert.False(SndCtrl.Instance.EngineSource.isPlaying);
		Assert.False(IsActive("NewPlain"));
	}

	[Fact]
	public void FinishCountsOnlyASpeedBelowFourAFullStopIncluded()
	{
		StartLevel(1);
		// Placing the plane inside the finish zone at speed 10 must not win; only after the brake
		// brings it to a full stop does the win window open.
		Plane().position = new Vector3(0, 1, 220);
		Plane().velocity = new Vector3(0, 0, 10);
		Play("wait 1.1");
		Assert.False(IsActive("LevelWinWnd"));
		Plane().velocity = Vector3.zero;
		Play("Plane(Clone) BrackePressed true", "wait 1.1");
		Assert.Equal(0, Plane().velocity.magnitude);
		Assert.True(IsActive("LevelWinWnd"));
	}

	[Fact]
	public void StarsDropOneForTheTimerAndOneForMissedWaypoints()
	{
		StartLevel(1);
		// The waypoints flown before the restart must not carry over: the plane is then placed at
		// the finish having missed both, which costs the third star.
		Play("scroll Throttle 1", "wait 8", "LevelsCtrl RestartLevel", "wait 0.1");
		Plane().position = new Vector3(0, 1, 240);
		Plane().velocity = new Vector3(0, 0, 2);
		Play("wait 1.1");
		Assert.Equal(new[] {true, true, false}, Stars("LevelWinWnd"));

		// Thirty-five seconds passes the 30-second timer, so this run loses a star for time as
		// well as for the waypoints.
		Play("show PauseWnd", "PauseWnd ClickedRestartGame", "wait 35");
		Assert.True(LevelTimerCtrl.Instance.IsTimerEnded());
		Plane().position = new Vector3(0, 1, 240);
		Plane().velocity = new Vector3(0, 0, 2);
		Play("wait 1.1");
		Assert.Equal(new[] {true, false, false}, Stars("LevelWinWnd"));
	}

	[Fact]
	public void NewPlaneNoticeShowsOnTheFirstWinAfterLevelIndexFour()
	{
		StartLevel(4);
		FlyToFinish();
		Assert.True(IsActive("NewPlain"));
		Assert.True(IsActive("PlanesButton"));
		Assert.False(IsActive("LevelListButton"));
	}

	[Fact]
	public void WinningTheLastLevelShowsTheGameWinWindow()
	{
		// LevelsCount - 1 is the last level index, whose win shows the game-win window instead of
		// the level-win window.
		StartLevel(GameScene.LevelsCount - 1);
		FlyToFinish();
		Assert.True(IsActive("GameWinWnd"));
		Assert.False(IsActive("LevelWinWnd"));
		Assert.Equal(new[] {true, true, true}, Stars("GameWinWnd"));
	}

	[Fact]
	public void TimerCountsDownAndOnceEndedCostsAStar()
	{
		StartLevel(1);
		Assert.Equal("30", Text("TimerLabel"));
		Play("wait 30");
		Assert.Equal("0", Text("TimerLabel"));
		Assert.True(LevelTimerCtrl.Instance.IsTimerEnded());
		FlyToFinish();
		Assert.Equal(new[] {true, true, false}, Stars("LevelWinWnd"));
	}

	[Fact]
	public void TimerOfZeroSecondsEndsAtOnce()
	{
		// Called without starting a level; a zero-second timer ends at once and shows "---"
		// instead of a number.
		LevelTimerCtrl.Instance.TimerStart(0);
		Assert.True(LevelTimerCtrl.Instance.IsTimerEnded());
		Assert.Equal("---", Text("TimerLabel"));
	}

	[Fact]
	public void HittingTheWallFailsTheLevelOnce()
	{
		StartLevel(1);
		Printed();
		FlyIntoTheWall();
		Assert.True(IsActive("LevelFailWnd"));
		Assert.True(IsActive("Explosion"));
		Assert.True(IsActive("PlaneCrashed(Clone)"));
		Assert.False(IsActive("Body"));
		Assert.Equal(Obj("CrashCamPos").transform.position, Obj("MainCamera").transform.position);
		Assert.False(Obj("MainCamera").GetComponent<CameraLookAt>().enabled);
		// A second Crush call must not log or play anything again; each count below expects a
		// single match.
		AirBusCtrl.Instance.Crush();
		string printed = Printed();
		Assert.Single(Regex.Matches(printed, "LogEvent: LevelFailed "));
		Assert.Single(Regex.Matches(printed, "LogEvent: Level Failed \\| Crashed"));
		Assert.Single(Regex.Matches(printed, "PlayOneShot: crash"));
	}
}
