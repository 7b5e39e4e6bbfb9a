/*
 * Creates every scene object in code and hands the top-level ones to EngineLoop. Build makes
 * UIRoot with its windows, then one root per manager through Manager<T>, and one inactive root per
 * level, wiring each manager's fields to objects it has just made. Several managers read HUD
 * labels and tutorial hints through Child by name, so BuildGamePlayWnd must run before them. The
 * plane and wreck stay out of the returned roots; PlayerSpawner copies them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds in code the scene that Unity would load: managers, windows, 16 levels and the plane and
/// wreck prefabs, with inspector values set as a designer would.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Sizes both per-level loops in Build, so entry i of GameData.Levels and of
	/// LevelsCtrl.LevelSceneObjs both stand for level i + 1.
	/// </summary>
	public const int LevelsCount = 16;

	/// <summary>
	/// Build runs after Reset, because it is evaluated as the argument to Load. The 1/60 s step is
	/// one frame at 60 frames a second.
	/// </summary>
	public static void Load()
	{
		EngineLoop.Reset();
		EngineLoop.Load(Build());
		// Unity plays the first frame (every Start) before any touch arrives.
		EngineLoop.Run(1.0f / 60);
	}

	/// <summary>
	/// Returns the roots in creation order: UIRoot first, then each manager and level as it is
	/// made. The windows and HUD hang under UIRoot and are reached through it.
	/// </summary>
	public static GameObject[] Build()
	{
		List<GameObject> roots = new List<GameObject>();
		GameObject ui = Obj("UIRoot", null);
		// Far below the levels, so that the joystick's box never meets the plane.
		ui.transform.position = new Vector3(0, -10000, 0);
		roots.Add(ui);

		// Every window is a child of UIRoot. All but StartAppWnd start inactive, and WndCtrl's
		// Show methods switch between them.
		WndCtrl wnd = Manager<WndCtrl>(roots);
		wnd.StartAppWndObj = Obj("StartAppWnd", ui);
		Add<StartAppWnd>(wnd.StartAppWndObj);
		wnd.LevelSelectWndObj = BuildLevelSelectWnd(ui);
		wnd.ControlsWndObj = Obj("ControlsWnd", ui, false);
		wnd.LoadingWndObj = Obj("LoadingWnd", ui, false);
		Add<LoadingWnd>(wnd.LoadingWndObj);
		wnd.PauseWndObj = BuildPauseWnd(ui);
		wnd.LevelWinWndObj = BuildLevelWinWnd(ui);
		wnd.GameWinWndObj = Obj("GameWinWnd", ui, false);
		GameObject[] stars = Stars(wnd.GameWinWndObj);
		GameWinWnd gameWin = Add<GameWinWnd>(wnd.GameWinWndObj);
		gameWin.Star_1_on = stars[0]; gameWin.Star_2_on = stars[1]; gameWin.Star_3_on = stars[2];
		gameWin.Star_1_off = stars[3]; gameWin.Star_2_off = stars[4]; gameWin.Star_3_off = stars[5];
		wnd.LevelFailWndObj = Obj("LevelFailWnd", ui, false);
		Add<LevelFailWnd>(wnd.LevelFailWndObj);
		// The HUD is kept in hud because its TimerLabel, WaypointsLabel and tutorial hint children
		// are looked up by name further down.
		GameObject hud = wnd.GamePlayWndObj = BuildGamePlayWnd(ui);

		GameData data = Manager<GameData>(roots);
		// Only the first level starts unlocked. SecondsForPass grows by 2 a level: level 1 (i = 0)
		// gets 30 and level 16 (i = 15) gets 60.
		data.Levels = new List<OneLevel>();
		for (int i = 0; i < LevelsCount; i++)
		{
			data.Levels.Add(new OneLevel { IsLocked = i > 0, SecondsForPass = 30 + 2 * i });
		}
		LevelsCtrl levels = Manager<LevelsCtrl>(roots);
		levels.LevelSceneObjs = new List<GameObject>();
		// Each level is its own inactive root, so LevelSceneObjs[i] holds Level(i + 1), matching
		// GameData.Levels[i].
		for (int i = 0; i < LevelsCount; i++)
		{
			GameObject level = BuildLevel(i + 1);
			levels.LevelSceneObjs.Add(level);
			roots.Add(level);
		}

		// Both sources sit on the SndCtrl root. EngineSource carries the engine clip, while
		// EffectsSource has no clip of its own and only plays the click, wheels and crash
		// one-shots.
		SndCtrl snd = Manager<SndCtrl>(roots);
		snd.EngineSource = Add<AudioSource>(snd.gameObject);
		snd.EngineSource.clip = Clip("engine");
		snd.EffectsSource = Add<AudioSource>(snd.gameObject);
		snd.ButtonClickClip = Clip("click");
		snd.WheelsCloseClip = Clip("wheels");
		snd.WheelsContactClip = Clip("wheels contact");
		snd.PlayerCrushClip = Clip("crash");

		// Child returns null when hud has no direct child of that name, and GetComponent on null
		// throws, so these names must match the ones made in BuildGamePlayWnd.
		Manager<LevelTimerCtrl>(roots).TimerLabelVal = Child(hud, "TimerLabel").GetComponent<UILabel>();
		PlayerSpawner spawner = Manager<PlayerSpawner>(roots);
		// The plane and wreck are active, parentless objects that are not added to roots.
		// PlayerSpawner instantiates copies of them.
		spawner.PlayerPref = BuildPlane();
		spawner.PlayerCrashedPref = BuildWreck();
		PlayerExplosion explosion = Manager<PlayerExplosion>(roots);
		// The explosion starts hidden under its manager. PlayerExplosion.Spawn moves it and
		// toggles it off and on.
		explosion.ExplosionObj = Obj("Explosion", explosion.gameObject, false);
		Add<DisableMeAfterSec>(explosion.ExplosionObj).waitTime = 2;
		Manager<RadarCtrl>(roots);
		NavigatorRotator navigator = Manager<NavigatorRotator>(roots);
		navigator.Arrow = Obj("NavigatorArrow", navigator.gameObject).transform;
		Manager<WaypointGUIrefresh>(roots).WaypointsLabel = Child(hud, "WaypointsLabel").GetComponent<UILabel>();
		Manager<ScModTiltCtrl>(roots);
		ScModTutorial tutorial = Manager<ScModTutorial>(roots);
		// All three hints start inactive, and ScModTutorial turns one on only while its tutorial
		// runs.
		tutorial.TiltHintObj = Child(hud, "TutorialTiltHint");
		tutorial.ButtonsHintObj = Child(hud, "TutorialButtonsHint");
		tutorial.FinishHintObj = Child(hud, "TutorialFinishHint");
		Manager<AnaliticsGame>(roots);
		Manager<AnaliticsBtnClicks>(roots);
		Manager<GoogleAnalytics>(roots);
		Manager<MyAdsCtrl>(roots);
		return roots.ToArray();
	}

	/// <summary>
	/// The grid spaces rows 100 apart. The plane selection and lock marks sit on the window itself,
	/// not in the grid.
	/// </summary>
	static GameObject BuildLevelSelectWnd(GameObject ui)
	{
		GameObject wndObj = Obj("LevelSelectWnd", ui, false);
		LevelSelectWnd wnd = Add<LevelSelectWnd>(wndObj);
		wnd.GridItems = Add<UIGrid>(Obj("LevelGrid", wndObj));
		wnd.GridItems.cellHeight = 100;

		// The template item is a live child of the grid, and OneItemPref points at that same
		// object.
		GameObject item = wnd.OneItemPref = Obj("LevelItem", wnd.GridItems.gameObject);
		LevelScrollItem scrollItem = Add<LevelScrollItem>(item);
		scrollItem.ClickLevelSelectComponent = Add<OnClickLevelSelect>(item);
		scrollItem.LevelNum = Add<UILabel>(Obj("LevelNum", item));
		scrollItem.LockedSprite = Obj("Locked", item);
		scrollItem.SelectedSprite = Obj("Selected", item);
		GameObject[] stars = Stars(item);
		scrollItem.Star_1_on = stars[0]; scrollItem.Star_2_on = stars[1]; scrollItem.Star_3_on = stars[2];
		scrollItem.Star_1_off = stars[3]; scrollItem.Star_2_off = stars[4]; scrollItem.Star_3_off = stars[5];

		wnd.Plain0_SpriteSelect = Obj("Plain0Selected", wndObj);
		wnd.Plain1_SpriteSelect = Obj("Plain1Selected", wndObj);
		wnd.Plain2_SpriteSelect = Obj("Plain2Selected", wndObj);
		wnd.Plain3_SpriteSelect = Obj("Plain3Selected", wndObj);
		wnd.PlainLockSprite_1 = Obj("Plain1Lock", wndObj);
		wnd.PlainLockSprite_2 = Obj("Plain2Lock", wndObj);
		wnd.PlainLockSprite_3 = Obj("Plain3Lock", wndObj);
		wnd.LockedLabelInfo01 = Obj("Plain1LockedInfo", wndObj);
		wnd.LockedLabelInfo02 = Obj("Plain2LockedInfo", wndObj);
		wnd.LockedLabelInfo03 = Obj("Plain3LockedInfo", wndObj);
		wnd.WarningUnlockedPlanesObj = Obj("WarningUnlockedPlanes", wndObj, false);
		return wndObj;
	}

	static GameObject BuildPauseWnd(GameObject ui)
	{
		GameObject wndObj = Obj("PauseWnd", ui, false);
		PauseWnd wnd = Add<PauseWnd>(wndObj);
		wnd.CalibrateBtnObj = Obj("CalibrateBtn", wndObj);
		wnd.ButtonSelectedSprite = Obj("ButtonsSelected", wndObj);
		wnd.TiltSelectedSprite = Obj("TiltSelected", wndObj);
		return wndObj;
	}

	static GameObject BuildLevelWinWnd(GameObject ui)
	{
		GameObject wndObj = Obj("LevelWinWnd", ui, false);
		GameObject[] stars = Stars(wndObj);
		LevelWinWnd wnd = Add<LevelWinWnd>(wndObj);
		wnd.Star_1_on = stars[0]; wnd.Star_2_on = stars[1]; wnd.Star_3_on = stars[2];
		wnd.Star_1_off = stars[3]; wnd.Star_2_off = stars[4]; wnd.Star_3_off = stars[5];
		wnd.NewPlainObj = Obj("NewPlain", wndObj, false);
		wnd.PlanesButtonObj = Obj("PlanesButton", wndObj, false);
		wnd.LeveListButtonObj = Obj("LevelListButton", wndObj);
		return wndObj;
	}

	/// <summary>
	/// Builds the inactive HUD. ReverseMark sits under the gears button, so it can appear only
	/// while the button is active. GamePlayWnd toggles the cockpit, gears button and mark.
	/// </summary>
	static GameObject BuildGamePlayWnd(GameObject ui)
	{
		GameObject hud = Obj("GamePlayWnd", ui, false);
		GamePlayWnd wnd = Add<GamePlayWnd>(hud);
		wnd.CabineObj = Obj("Cabine", hud, false);
		wnd.GearsButtonObj = Obj("GearsButton", hud, false);
		wnd.ReverseMarkObj = Obj("ReverseMark", wnd.GearsButtonObj, false);
		GameObject throttle = Obj("Throttle", hud);
		Add<AccelerateListener>(throttle).ScrolBarrAccelerate = Add<UIScrollBar>(throttle);
		GameObject joystick = Obj("JoyStick", hud);
		Add<BoxCollider>(joystick).size = new Vector3(200, 200, 0);
		JoyStickCtrl joy = Add<JoyStickCtrl>(joystick);
		joy.Pivot = Obj("JoyPivot", joystick).transform;
		joy.SpeedToResetPosition = 5.0f;
		GameObject alt = Obj("AltLabel", hud);
		Add<AltRefresh>(alt).AltValue = Add<UILabel>(alt);
		GameObject speed = Obj("SpeedLabel", hud);
		Add<SpeedMeter>(speed).SpeedLabel = Add<UILabel>(speed);
		Add<UILabel>(Obj("TimerLabel", hud));
		Add<UILabel>(Obj("WaypointsLabel", hud));
		Obj("TutorialTiltHint", hud, false);
		Obj("TutorialButtonsHint", hud, false);
		Obj("TutorialFinishHint", hud, false);
		return hud;
	}

	// Levels share one layout along +z: runway, two waypoints, the finish zone, then a wall.
	static GameObject BuildLevel(int num)
	{
		// Positions are local to the inactive level root. The runway box spans z −50 to 350 with
		// its top at y = 0. The wall's 40-high box, centred at y = 10, spans z 328 to 332.
		GameObject levelObj = Obj("Level" + num, null, false);
		CurrentLevel level = Add<CurrentLevel>(levelObj);
		level.ISDEBUG = false;
		Box(Obj("Runway", levelObj, true, 0, -1, 150), 60, 2, 400, false).gameObject.tag = "TerminalGround";
		Box(Obj("Wall", levelObj, true, 0, 10, 330), 60, 40, 4, false).gameObject.tag = "GroundCrash";
		level.PlayerStartpos = Obj("StartPos", levelObj, true, 0, 1, 0).transform;
		level.WayPointList = new List<GameObject>();
		for (int i = 1; i <= 2; i++)
		{
			// Waypoint i sits at z = 80 · i, so at z = 80 and 160. Only the green child gets the
			// trigger box, raised 5, and the listener; the red child starts hidden.
			GameObject point = Obj("Waypoint" + i, levelObj, true, 0, 0, 80 * i);
			WaypointSwitcher switcher = Add<WaypointSwitcher>(point);
			switcher.GreenObj = Obj("Green", point, true, 0, 5, 0);
			Box(switcher.GreenObj, 20, 20, 2, true);
			Add<WayPointTrigerListener>(switcher.GreenObj);
			switcher.RedObj = Obj("Red", point, false, 0, 5, 0);
			level.WayPointList.Add(point);
		}
		// The finish trigger is 60 deep around z = 240, so it covers z 210 to 270, past both
		// waypoints.
		level.FinishZone = Obj("FinishZone", levelObj, true, 0, 5, 240);
		Box(level.FinishZone, 60, 20, 60, true);
		Add<FinishZoneTrigger>(level.FinishZone).ISDEBUG = false;
		Add<MeshRenderer>(level.FinishZone);
		Add<MeshRendererDisable>(level.FinishZone);
		return levelObj;
	}

	static GameObject BuildPlane()
	{
		// The root's solid box carries the Player tag, which is the tag WayPointTrigerListener
		// checks for.
		GameObject plane = Obj("Plane", null);
		plane.tag = "Player";
		Rigidbody body = Add<Rigidbody>(plane);
		body.mass = 10;
		body.drag = 0.5f;
		Box(plane, 4, 2, 6, false);
		AirBusCtrl air = Add<AirBusCtrl>(plane);
		air.RigBodyAir = body;
		air.ISdebugSpeed = false;
		air.MaxVelosityRadar = 40;
		Add<CrashGroundListener>(plane);
		air.Body_ModelForhideOn_Crash = Obj("Body", plane);
		CurrentSkinPlayer skins = Add<CurrentSkinPlayer>(air.Body_ModelForhideOn_Crash);
		skins.Skins = new List<GameObject>();
		// Only Skin0 starts active. CurrentSkinPlayer.SetCurrentSkinNum activates the entry at the
		// index it is given, so list order is the skin number.
		for (int i = 0; i < 4; i++)
		{
			skins.Skins.Add(Obj("Skin" + i, air.Body_ModelForhideOn_Crash, i == 0));
		}
		air.BackCenterWing = Obj("BackCenterWing", plane);
		air.BackLeftWing = Obj("BackLeftWing", plane);
		air.BackRightWing = Obj("BackRightWing", plane);
		air.LeftWing = Obj("LeftWing", plane);
		air.RightWing = Obj("RightWing", plane);
		air.WheelsPivotleft = Obj("WheelsLeft", plane);
		air.WheelsPivotRight = Obj("WheelsRight", plane);
		air.WheelsPivotForward = Obj("WheelsForward", plane);
		air.TrailLeft = Add<TrailRenderer>(Obj("TrailLeft", plane));
		air.TrailRight = Add<TrailRenderer>(Obj("TrailRight", plane));
		// Centred 1 below the root, this 1-high trigger spans y −1.5 to −0.5, just under the solid
		// box's bottom at y = −1.
		GameObject ground = Obj("GroundTrigger", plane, true, 0, -1, 0);
		Box(ground, 4, 1, 6, true);
		Add<AirPlaneTriggerListener>(ground);

		GameObject rig = Obj("CameraRig", plane);
		CameraPlayerCtrl cams = Add<CameraPlayerCtrl>(rig);
		cams.cameraViewPoints = new List<Transform>();
		cams.cameraViewPoints.Add(Obj("ViewBehind", rig, true, 0, 6, -20).transform);
		cams.cameraViewPoints.Add(Obj("ViewSide", rig, true, 20, 4, 0).transform);
		cams.CrashCamPos = Obj("CrashCamPos", rig, true, 30, 15, -30).transform;
		GameObject cam = Obj("MainCamera", rig);
		cams.StandartCam = Add<Camera>(cam);
		cams.lookatComponent = Add<CameraLookAt>(cam);
		cams.lookatComponent.Target = plane.transform;
		cams.blurEffect = Add<BlurOptimized>(cam);
		cams.CabineCam = Add<Camera>(Obj("CabineCamera", rig, true, 0, 1, 2));
		return plane;
	}

	static GameObject BuildWreck()
	{
		// The wreck is untagged. Its constant force pushes up by 8 and along +z by 4, and
		// DisableForceAfterTime is handed that force with Sec 1.5.
		GameObject wreck = Obj("PlaneCrashed", null);
		Rigidbody body = Add<Rigidbody>(wreck);
		body.drag = 1;
		Box(wreck, 3, 1, 3, false);
		ConstantForce force = Add<ConstantForce>(wreck);
		force.force = new Vector3(0, 8, 4);
		DisableForceAfterTime disable = Add<DisableForceAfterTime>(wreck);
		disable.ForceObjs = new List<ConstantForce> { force };
		disable.Sec = 1.5f;
		return wreck;
	}

	/// <summary>
	/// Callers rely on this order: indexes 0–2 are lit stars 1–3, and 3–5 are unlit stars 1–3.
	/// </summary>
	static GameObject[] Stars(GameObject parent)
	{
		return new GameObject[] {Obj("Star1On", parent), Obj("Star2On", parent), Obj("Star3On", parent),
			Obj("Star1Off", parent), Obj("Star2Off", parent), Obj("Star3Off", parent)};
	}

	/// <summary>
	/// Each manager gets its own root named after its type, appended to roots in the order the
	/// managers are created.
	/// </summary>
	static T Manager<T>(List<GameObject> roots) where T : Component, new()
	{
		GameObject obj = Obj(typeof(T).Name, null);
		roots.Add(obj);
		return Add<T>(obj);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, or world
	/// values for a root. The active flag is set last.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject obj = new GameObject(name);
		if (parent) { obj.transform.parent = parent.transform; }
		obj.transform.localPosition = new Vector3(x, y, z);
		obj.SetActive(active);
		return obj;
	}

	static T Add<T>(GameObject obj) where T : Component, new()
	{
		return obj.AddComponent<T>();
	}

	static BoxCollider Box(GameObject obj, float x, float y, float z, bool isTrigger)
	{
		BoxCollider box = Add<BoxCollider>(obj);
		box.size = new Vector3(x, y, z);
		box.isTrigger = isTrigger;
		return box;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Searches only direct children and returns the first child with that name, or null when none
	/// matches.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.name == name) { return child.gameObject; }
		}
		return null;
	}
}
