// Stand-in for Unity's device and host side: Debug (console lines), PlayerPrefs (kept in a file),
// Input.acceleration (set by the driver), Application.OpenURL (prints), sound (prints what it
// starts), and the Camera and Renderer components (just enabled).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("ERROR: " + (message == null ? "Null" : message.ToString())); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Saved settings, kept as a JSON map in FilePath and written on every change.</summary>
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		// Each value is "i" or "s" followed by the int or the text.
		static Dictionary<string, string> data;
		static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true };

		/// <summary>Setting it makes the next use read that file.</summary>
		public static string FilePath
		{
			get { return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path; }
			set { path = value; data = null; }
		}

		internal static void Reload() { data = null; }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
					data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return data;
			}
		}

		static string Get(string key, char type)
		{
			string v;
			return Data.TryGetValue(key, out v) && v[0] == type ? v.Substring(1) : null;
		}

		static void Set(string key, string value)
		{
			Data[key] = value;
			Save();
		}

		static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(data, Options)); }

		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }

		public static void DeleteKey(string key)
		{
			if (Data.Remove(key))
				Save();
		}
	}

	public static class Input
	{
		/// <summary>The device tilt; the driver sets it.</summary>
		public static Vector3 acceleration { get; set; }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	/// <summary>A blank placeholder clip; only its name is used.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing: prints what it starts.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		bool playing;

		/// <summary>True from Play until Stop (a clip has no length here).</summary>
		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
			Debug.Log("AudioSource Play: " + ClipName(clip) + (loop ? " (loop)" : ""));
		}

		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource PlayOneShot: " + ClipName(clip)); }
		static string ClipName(AudioClip clip) { return clip ? clip.name : "no clip"; }
	}

	public class Camera : Behaviour
	{
	}

	/// <summary>(Unity's Renderer is a plain Component with its own enabled; a Behaviour here.)</summary>
	public class Renderer : Behaviour
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}
}
