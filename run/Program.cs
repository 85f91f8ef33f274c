using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of starting the game (builds MainScene, runs the frames) and reads
/// commands from standard input. Settings: GAME_DATA_PATH (save folder), RANK_SERVER_URL (rank server).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data") Environment.SetEnvironmentVariable("GAME_DATA_PATH", args[i + 1]);
			else if (args[i] == "--rank") Environment.SetEnvironmentVariable("RANK_SERVER_URL", args[i + 1]);
		}
		// Runs never reach the game's fixed rank server: without the setting it is the stand-in on this machine.
		if (Environment.GetEnvironmentVariable("RANK_SERVER_URL") == null)
			Environment.SetEnvironmentVariable("RANK_SERVER_URL", "http://127.0.0.1:5080/Home/Index");
		GameDriver driver = GameDriver.Boot();
		Console.WriteLine("MainScene started. Commands: show, click PATH, key NAME, swipe left|right|up|down, tilt X, wait SECONDS, quit");
		string line;
		while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			string output = driver.Execute(line);
			if (output.Length > 0) Console.WriteLine(output.TrimEnd('\n'));
		}
		if (Application.QuitRequested) Console.WriteLine("The game quit.");
		return 0;
	}
}
