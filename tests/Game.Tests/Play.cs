using System;
using System.IO;

/// <summary>Starts the game as run/ does, each time with a new empty save folder.</summary>
public static class Play
{
	public static string NewSaveFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	public static GameDriver Boot(string saveFolder = null)
	{
		Environment.SetEnvironmentVariable("RANK_SERVER_URL", "http://127.0.0.1:9/Home/Index");
		return GameDriver.Boot(saveFolder ?? NewSaveFolder());
	}
}
