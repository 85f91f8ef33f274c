/*
 * Tests the online ranking screen against a local RankServer on a free loopback port, which the
 * game finds through the RANK_SERVER_URL environment variable. The first test seeds a rival over
 * HTTP, boots the game, submits a top score and checks both rank lists and the player's two
 * positions. The second test submits with no server reachable and checks that the saved list is
 * shown instead.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class RankingTests
{
	static RankServer StartServer(out string url)
	{
		// Port 0 asks the OS for a free port, and the probe is stopped at once so RankServer can
		// bind that same port.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var server = new RankServer();
		server.Start(port);
		url = "http://127.0.0.1:" + port + "/Home/Index";
		return server;
	}

	// What PlayerDeathPanel.ClearPagePanel does when a run's score beats the top score.
	static void SubmitTopScore(GameDriver game, int score)
	{
		DataManager.instance.dataAI.score = score;
		DataManager.instance.dataAI.topScore = score;
		HttpData.GetInstance().GetHttpPlayerRank();
		game.Wait(0.1f);
	}

	[Fact]
	public async System.Threading.Tasks.Task ANewTopScoreReachesTheServerAndComesBackInTheList()
	{
		RankServer server = StartServer(out string url);
		try
		{
			using (var http = new HttpClient())
			{
				// The rival registers first, so it gets uid 1 and the Update call sets its score
				// to 500 and its stars to 20; the booted game is then expected to get uid 2.
				await http.GetStringAsync(url + "/GetUid?uuid=another-device&uname=rival");
				await http.GetStringAsync(url + "/Update?uid=1&score=500&star=20");
			}
			// This is set before Boot so that the booted game talks to this server.
			Environment.SetEnvironmentVariable("RANK_SERVER_URL", url);
			var game = GameDriver.Boot(Play.NewSaveFolder());
			Assert.Equal(2, DataManager.instance.dataAI.uid);

			SubmitTopScore(game, 800);

			game.Click("CharacterListPanel/RankButton");
			// Read right after the click and before any time passes; the 0.1 s wait that follows
			// lets the answer arrive.
			Assert.Contains("ConnectLabel: \"正在连接服务器...\"", game.Show());
			game.Wait(0.1f);
			string screen = game.Show();
			Assert.Contains("ConnectLabel: \"连接成功\"", screen);
			// The player's 800 beats the rival's 500 for score, but the rival's 20 stars rank
			// first, so the player is 1st in one list and 2nd in the other.
			Assert.Contains("ScoreList/UIGrid/Item1/Name: \"wj_50052\"", screen);
			Assert.Contains("ScoreList/UIGrid/Item1/Value: \"800\"", screen);
			Assert.Contains("ScoreList/UIGrid/Item2/Name: \"rival\"", screen);
			Assert.Contains("ScoreMyRank: \"我的排名：1\"", screen);
			Assert.Contains("StarList/UIGrid/Item1/Name: \"rival\"", screen);
			Assert.Contains("StarList/UIGrid/Item2/Name: \"wj_50052\"", screen);
			Assert.Contains("StarMyRank: \"我的排名：2\"", screen);
			Assert.Empty(Engine.Exceptions);
		}
		finally
		{
			// The server is stopped even when an assertion fails, which frees the port.
			server.Stop();
		}
	}

	[Fact]
	public void WithTheServerDownTheSavedListIsShown()
	{
		string save = Play.NewSaveFolder();
		// The first boot records an 800 top score in the folder, and the second boot of the same
		// folder must load it.
		SubmitTopScore(Play.Boot(save), 800);

		var game = Play.Boot(save);
		game.Click("CharacterListPanel/MoneyPanel/Sprite/RankButton");
		game.Wait(0.1f);
		string screen = game.Show();
		Assert.DoesNotContain("[CharacterListPanel]", screen);
		Assert.Contains("ConnectLabel: \"连接服务器失败\"", screen);
		// With no server answer the entry's name is only "wj_", unlike the fuller name in the
		// online test.
		Assert.Contains("ScoreList/UIGrid/Item1/Name: \"wj_\"", screen);
		Assert.Contains("ScoreList/UIGrid/Item1/Value: \"800\"", screen);
		Assert.Contains("ScoreMyRank: \"我的排名：1\"", screen);
		Assert.Empty(Engine.Exceptions);
	}
}
