using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: loads the scene and plays it from commands, one a line on standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Load();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
		}
	}
}

/// <summary>
/// The engine host's part of touch input: each command line is echoed, then played.
/// wait S | NAME METHOD [ARG...] | scroll NAME V | drag NAME X Y | tilt X Y Z | show NAME | print NAME
/// NAME[K] is the K-th active object of that name (from 1).
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0) { return; }
		Console.WriteLine("> " + line);
		if (line.StartsWith("#")) { return; }
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			Play(words);
		}
		catch (Exception e)
		{
			Debug.LogError("Commands: " + line + ": " + (e.InnerException ?? e).Message);
		}
	}

	static void Play(string[] words)
	{
		switch (words[0])
		{
			case "wait": EngineLoop.Run(Number(words[1])); return;
			case "tilt": Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); return;
			case "scroll": Find(words[1], true).GetComponent<UIScrollBar>().value = Number(words[2]); return;
			case "drag":
				Transform pivot = Find(words[1], true).transform;
				pivot.localPosition = new Vector3(Number(words[2]), Number(words[3]), pivot.localPosition.z);
				return;
			case "show": Find(words[1], false).SetActive(true); return;
			case "print": Print(Find(words[1], false).transform, ""); return;
		}
		Call(Find(words[0], true), words[1], words[2..]);
	}

	// Calls METHOD on the object's scripts, as an NGUI event or message does.
	static void Call(GameObject obj, string method, string[] args)
	{
		bool isCalled = false;
		foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
		{
			foreach (MethodInfo info in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] parameters = info.GetParameters();
				if (info.Name != method || parameters.Length != args.Length) { continue; }
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
				}
				info.Invoke(script, values);
				isCalled = true;
				break;
			}
		}
		if (!isCalled) { throw new Exception("no " + method + " with " + args.Length + " arguments on " + obj.name); }
	}

	public static GameObject Find(string name, bool isActiveOnly)
	{
		int index = 1;
		Match match = Regex.Match(name, @"^(.+)\[(\d+)\]$");
		if (match.Success)
		{
			name = match.Groups[1].Value;
			index = int.Parse(match.Groups[2].Value);
		}
		// An active object first; show and print also take an inactive one.
		GameObject found = FindIn(name, index, true);
		if (!found && !isActiveOnly) { found = FindIn(name, index, false); }
		if (!found) { throw new Exception("no " + (isActiveOnly ? "active " : "") + "object " + name); }
		return found;
	}

	static GameObject FindIn(string name, int index, bool isActiveOnly)
	{
		foreach (GameObject obj in EngineLoop.SceneObjects())
		{
			if (obj.name == name && (obj.activeInHierarchy || !isActiveOnly) && --index == 0) { return obj; }
		}
		return null;
	}

	static void Print(Transform obj, string indent)
	{
		string text = indent + obj.name + (obj.gameObject.activeSelf ? " active" : " inactive");
		foreach (Component part in obj.gameObject.GetComponents<Component>())
		{
			if (part is Transform) { continue; }
			text += " " + part.GetType().Name;
			PropertyInfo enabled = part.GetType().GetProperty("enabled");
			if (enabled != null) { text += (bool)enabled.GetValue(part) ? ":on" : ":off"; }
			if (part is UILabel) { text += " \"" + ((UILabel)part).text + "\""; }
			if (part is UIScrollBar) { text += " value=" + Format(((UIScrollBar)part).value); }
			if (part is Rigidbody)
			{
				Vector3 pos = ((Rigidbody)part).position;
				text += " position=(" + Format(pos.x) + ", " + Format(pos.y) + ", " + Format(pos.z) + ") speed="
					+ Format(((Rigidbody)part).velocity.magnitude);
			}
		}
		Console.WriteLine(text);
		foreach (Transform child in obj)
		{
			Print(child, indent + "  ");
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static string Format(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
