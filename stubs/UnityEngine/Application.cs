// Stand-in for the Unity engine (UnityEngine): the application, time, logging, the device and saved settings.
// Not the engine: links, quitting and scene loads print what was asked; settings are saved to a text file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static int loadedLevel;
		// The game's target: fire is by touch.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// The scene is replaced at the end of the frame.
		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			EngineHost.pendingLevel = index;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); EngineHost.quit = true; }
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static int frameCount;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	// The device's busy spinner: there is no screen, so it has no effect.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	// Kept for the run; Save writes them to the file at path, which Load reads back at the next start.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static string path;

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		internal static void Clear() { values.Clear(); }

		public static IEnumerable<string> Lines()
		{
			foreach (KeyValuePair<string, object> pair in values)
				yield return pair.Key + "=" + pair.Value;
		}

		public static void Save()
		{
			if (path == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add((pair.Value is int ? "i\t" : "s\t") + pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static void Load()
		{
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t');
				if (part.Length == 3)
					values[part[1]] = part[0] == "i" ? (object)int.Parse(part[2]) : part[2];
			}
		}
	}
}
