using UnityEngine;
using Xunit;

public class RunTests
{
	// The Start button of the characters screen; the run's first straight has stars in the middle lane and a block at its end.
	static GameDriver StartRun(int diamonds = 0)
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.diamond = diamonds;
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		Assert.True(UIManager.getInstance().isPanelActive("LoadingPanel"));
		return game;
	}

	[Fact]
	public void ARunFromTheStartButtonCollectsStarsDiesAndEndsOnTheResults()
	{
		var game = StartRun();
		game.Wait(12f);
		Assert.True(UIManager.getInstance().isPanelActive("MainScenePanel"));
		Assert.True(Game.GetInstance().CurrantStar > 0);
		game.Wait(20f);
		Assert.Equal(PlayerState.Death, Game.GetInstance().playerState);
		Assert.True(UIManager.getInstance().isPanelActive("PlayerDeathPanel"));

		int stars = (int)Game.GetInstance().CurrantStar;
		string distance = Game.GetInstance().MoveDistance.ToString("f0");
		game.Click("PlayerDeathPanel/PauseBg/MenuBtn");
		game.Wait(0.1f);
		string results = game.Show();
		Assert.Contains("GetStarLabel: \"" + stars + "\"", results);
		Assert.Contains("RunLabel: \"" + distance + "\"", results);
		Assert.Equal(stars, DataManager.instance.dataAI.star);
		Assert.True(DataManager.instance.dataAI.topScore > 0);

		game.Click("ClearPagePanel/ButtonSprite/Button_Main");
		Assert.Contains("TopScore: \"" + DataManager.instance.dataAI.topScore.ToString("n0") + "\"", game.Show());
		Assert.Null(PlayerControl.Pc);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARevivePaysDiamondsAndTheRunGoesOn()
	{
		var game = StartRun(diamonds: 10);
		game.Wait(32f);
		int cost = Game.GetInstance().Cost;
		game.Click("PlayerDeathPanel/PauseBg/ResureBtn");
		Assert.Equal(10 - cost, DataManager.instance.dataAI.diamond);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		float z = PlayerControl.Pc.Player.position.z;
		game.Wait(2f);
		Assert.True(PlayerControl.Pc.Player.position.z > z + 5f);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseStopsTheRunAndContinueCountsDownFirst()
	{
		var game = StartRun();
		game.Wait(12f);
		game.Key("Escape");
		Assert.True(UIManager.getInstance().isPanelActive("InThePausePanel"));
		float z = PlayerControl.Pc.Player.position.z;
		game.Wait(1f);
		Assert.Equal(z, PlayerControl.Pc.Player.position.z);

		game.Click("InThePausePanel/PauseBg/ContinueBtn");
		Assert.Contains("CountDown: sprite=daojishi_3", game.Show());
		game.Wait(4.5f);
		Assert.False(UIManager.getInstance().isPanelActive("TimerPanel"));
		Assert.True(PlayerControl.Pc.Player.position.z > z + 5f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void KeysAndSwipesChangeLane()
	{
		var game = StartRun();
		game.Wait(12f);
		game.Key("A");
		game.Wait(0.5f);
		Assert.Equal(-1f, PlayerControl.Pc.PlayerBody.localPosition.x, 2);
		game.Swipe("right");
		game.Wait(0.5f);
		Assert.Equal(0f, PlayerControl.Pc.PlayerBody.localPosition.x, 2);
		Assert.Empty(Engine.Exceptions);
	}
}
