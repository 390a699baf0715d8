// Runs a scene of the game from a fresh start with the example's commands, and returns what it printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static string Start(int scene, params string[] commands)
	{
		EngineHost.Reset();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "helicopter-shooter-tests.txt");
		File.Delete(PlayerPrefs.path);
		ResetStatics();
		return Output(() => Commands.Start(scene), commands);
	}

	// Ends the program as the example does when its input runs out, and starts it again: what was saved is
	// kept, all else is new.
	public static string Restart(int scene, params string[] commands)
	{
		Commands.Run(TextReader.Null);
		EngineHost.Reset();
		PlayerPrefs.Load();
		ResetStatics();
		return Output(() => Commands.Start(scene), commands);
	}

	// Runs more commands in the scene that is running.
	public static string Go(params string[] commands) { return Output(() => { }, commands); }

	static string Output(Action first, string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			first();
			foreach (string command in commands)
				Commands.Execute(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// A new start of the program clears the scripts' statics, which live as long as it runs.
	static void ResetStatics()
	{
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
			foreach (var field in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
	}

	// Turns the player's view to an object, as the view rotation would.
	public static void Aim(string name)
	{
		Transform view = GameObject.Find("Main Camera").transform;
		view.rotation = Quaternion.LookRotation(GameObject.Find(name).transform.position - view.position);
	}

	// Runs frames until the condition holds, at most that long; gives the time it took.
	public static float Until(Func<bool> condition, float seconds)
	{
		float start = Time.time;
		Output(() => { while (!condition() && Time.time - start < seconds) EngineHost.Frame(); }, new string[0]);
		Assert.True(condition(), "not within " + seconds + " s");
		return Time.time - start;
	}

	public static bool Active(string name) { return GameObject.Find(name) != null; }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
