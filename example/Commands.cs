// The player's commands: wait, tap, hold, key, pref, show, prefs and where, each running the frames it takes.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any locale and the where output always
	/// uses a dot.
	/// </summary>
	static readonly CultureInfo Plain = CultureInfo.InvariantCulture;

	public static void Start(int scene)
	{
		// LoadScene calls SceneBuilder, so the builder has to be set before the first load.
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.LoadScene(scene);
	}

	// Runs the commands until the input runs out or the game quits; then the settings are written, as the
	// engine does when the app ends.
	public static void Run(TextReader input)
	{
		string line;
		while (!EngineHost.quit && (line = input.ReadLine()) != null)
			Execute(line);
		PlayerPrefs.Save();
	}

	static float Number(string text) { return float.Parse(text, Plain); }

	static void Frames(float seconds)
	{
		// Converts seconds to 60 fps frames, rounded, with at least one: "wait 0.5" runs 30 frames
		// and "wait 0" still runs 1.
		for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0; i--)
			EngineHost.Frame();
	}

	public static void Execute(string line)
	{
		// A null separator array splits on any whitespace, and empty entries are dropped, so "
		// tap  0.5 0.2" gives three words.
		string[] word = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#"))
			return;
		switch (word[0])
		{
			case "wait":
				Frames(Number(word[1]));
				break;
			case "tap":
			case "hold":
				float x = Number(word[1]), y = Number(word[2]);
				// The first frame is a began touch, which also counts as a GUI click. A hold then
				// adds round(seconds*60)-1 frames, so "hold 0.5 0.5 0.5" lasts 30 frames in all. A
				// tap lasts one frame.
				EngineHost.Touch(x, y, true);
				EngineHost.Frame();
				for (int i = word[0] == "hold" ? (int)Math.Round(Number(word[3]) * 60) - 1 : 0; i > 0; i--)
				{
					EngineHost.Touch(x, y, false);
					EngineHost.Frame();
				}
				// Released without a frame of its own, so the next frame that runs sees no touch.
				EngineHost.Release();
				break;
			case "key":
				EngineHost.PressKey(word[1]);
				EngineHost.Frame();
				break;
			case "pref":
				// Integers are stored as ints. Anything else joins the remaining words with single
				// spaces, so "pref name Big  Boss" stores "Big Boss".
				if (int.TryParse(word[2], NumberStyles.Integer, Plain, out int number))
					PlayerPrefs.SetInt(word[1], number);
				else
					PlayerPrefs.SetString(word[1], string.Join(" ", word, 2, word.Length - 2));
				break;
			case "show":
				foreach (string drawn in EngineHost.Drawn)
					Console.WriteLine(drawn);
				break;
			case "prefs":
				foreach (string pref in PlayerPrefs.Lines())
					Console.WriteLine(pref);
				break;
			case "where":
				string name = string.Join(" ", word, 1, word.Length - 1);
				GameObject found = GameObject.Find(name);
				// The Unity object test is false for a null result.
				Vector3 p = found ? found.transform.position : Vector3.zero;
				Console.WriteLine(found ? string.Format(Plain, "{0} {1:F3} {2:F3} {3:F3}", name, p.x, p.y, p.z) : name + " missing");
				break;
			default:
				Console.WriteLine("unknown command " + word[0]);
				break;
		}
	}
}
