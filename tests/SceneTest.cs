using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene with a prefs file of its own and plays it with commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.FilePath = PrefsFile;
		Console.SetOut(output);
		GameScene.Load();
	}

	public void Dispose()
	{
		EngineLoop.Reset();
		Console.SetOut(console);
		File.Delete(PrefsFile);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			int start = output.GetStringBuilder().Length;
			Commands.Run(line);
			Assert.DoesNotContain("ERROR: Commands:", output.ToString().Substring(start));
		}
	}

	protected static GameObject Obj(string name) { return Commands.Find(name, false); }

	protected static GameObject Child(string parent, string name)
	{
		foreach (Transform child in Obj(parent).transform)
		{
			if (child.name == name) { return child.gameObject; }
		}
		return null;
	}

	protected static bool IsActive(string name) { return Obj(name).activeInHierarchy; }

	protected static bool Exists(string name) { return EngineLoop.SceneObjects().Any(o => o.name == name); }

	protected static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }

	protected static Rigidbody Plane() { return Obj("Plane(Clone)").GetComponent<Rigidbody>(); }

	/// <summary>Through the level list into level index num, the brake released.</summary>
	protected void StartLevel(int num)
	{
		Play("StartAppWnd PlayClick", "LevelsCtrl Play " + num, "wait 2.5");
	}

	/// <summary>Full throttle through both waypoints, then braking to a stop in the finish zone.</summary>
	protected void FlyToFinish()
	{
		Play("scroll Throttle 1", "wait 8", "Plane(Clone) BrackePressed true", "scroll Throttle 0", "wait 7");
	}

	/// <summary>Full throttle until the plane has hit the wall.</summary>
	protected void FlyIntoTheWall()
	{
		Play("scroll Throttle 1");
		for (int i = 0; i < 40 && !IsActive("LevelFailWnd"); i++) { Play("wait 0.5"); }
	}

	protected static bool[] Stars(string wnd)
	{
		bool[] stars = new bool[3];
		foreach (Transform child in Obj(wnd).transform)
		{
			if (child.name.EndsWith("On")) { stars[child.name[4] - '1'] = child.gameObject.activeSelf; }
		}
		return stars;
	}
}
