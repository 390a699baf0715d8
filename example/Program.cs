// The start: builds the scene given as the first argument (default 0, the main menu) and runs the commands
// on standard input, one a line (see README.md). Saved settings live in playerprefs.txt where it runs.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.path = "playerprefs.txt";
		PlayerPrefs.Load();
		Commands.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		Commands.Run(Console.In);
	}
}
