using System;
using System.IO;
using System.Reflection;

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

	/// <summary>Runs the game a tenth of a second at a time until done holds, for at most that many seconds.</summary>
	public static void WaitFor(GameDriver game, Func<bool> done, float seconds = 60f)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) game.Wait(0.1f);
		Xunit.Assert.True(done());
	}

	/// <summary>What the billing SDK would send the game's SDK object (SetImsiInfo, MMfinished ...).</summary>
	public static void Pay(string method, string arg)
	{
		typeof(SDK).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(SDK.Instance, new object[] { arg });
	}
}
