/*
 * Drives whole runs through the UI with a simulated clock. Each test boots a game, presses Start
 * and advances time with Wait, then checks the Game singleton, PlayerControl.Pc and the rendered
 * screen text. The timings depend on the run's fixed first straight: a player who stays in the
 * middle lane collects stars by 12 s and is dead at the block by 32 s.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RunTests
{
	// The Start button of the characters screen; the run's first straight has stars in the middle lane and a block at its end.
	static GameDriver StartRun(int diamonds = 0, int tools = 0)
	{
		var game = Play.Boot();
		// Diamonds and tools are set after boot and before Start, so the run and its pre-run offer
		// see them; tools goes to the naeBroadItem_constId entry.
		DataManager.instance.dataAI.diamond = diamonds;
		DataManager.instance.upDataToolAoto(ItemMannger.instance.naeBroadItem_constId, tools);
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		// The loading panel must be up straight after the click, before any time passes.
		Assert.True(UIManager.getInstance().isPanelActive("LoadingPanel"));
		return game;
	}

	[Fact]
	public void ARunFromTheStartButtonCollectsStarsDiesAndEndsOnTheResults()
	{
		var game = StartRun(tools: 2);
		game.Wait(2f);
		string offer = game.Show();
		// Two tools show up as item1 with a count of 2, and no second item is offered.
		Assert.Contains("item1/count_lab: \"2\"", offer);
		Assert.DoesNotContain("item2", offer);
		game.Wait(10f);
		Assert.True(Game.GetInstance().CurrantStar > 0);
		string hud = game.Show();
		Assert.Contains("StarBg/StarLabel: \"" + Game.GetInstance().CurrantStar + "\"", hud);
		// The HUD must match the live counters, with the score shown with no decimals (f0), e.g.
		// 153.7 shows as "154".
		Assert.Contains("ScoreLabel: \"" + Game.GetInstance().CurrantScore.ToString("f0") + "\"", hud);
		// 32 s in total brings a middle-lane player to the block at the straight's end, so the run
		// is over.
		game.Wait(20f);
		Assert.Equal(PlayerState.Death, Game.GetInstance().playerState);
		Assert.True(UIManager.getInstance().isPanelActive("PlayerDeathPanel"));

		// These are read before leaving the death panel because the results screen is checked
		// against them.
		int stars = (int)Game.GetInstance().CurrantStar;
		string distance = Game.GetInstance().MoveDistance.ToString("f0");
		game.Click("PlayerDeathPanel/PauseBg/MenuBtn");
		game.Wait(0.1f);
		string results = game.Show();
		Assert.Contains("GetStarLabel: \"" + stars + "\"", results);
		Assert.Contains("RunLabel: \"" + distance + "\"", results);
		// The run's stars are added to a save that starts at 0, so the saved total equals this
		// run's stars.
		Assert.Equal(stars, DataManager.instance.dataAI.star);
		Assert.True(DataManager.instance.dataAI.topScore > 0);

		game.Click("ClearPagePanel/ButtonSprite/Button_Share");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Sceenshot.png")));
		game.Click("ClearPagePanel/ButtonSprite/Button_Main");
		// n0 adds group separators, so a top score of 1234 shows as "1,234".
		Assert.Contains("TopScore: \"" + DataManager.instance.dataAI.topScore.ToString("n0") + "\"", game.Show());
		// Going back to the main screen removes the player, so PlayerControl.Pc is null.
		Assert.Null(PlayerControl.Pc);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARevivePaysDiamondsAndWithoutThemOpensTheShop()
	{
		var game = StartRun();
		game.Wait(32f);
		// With 0 diamonds, Revive opens the shop instead; the player stays dead and nothing is
		// spent.
		game.Click("PlayerDeathPanel/PauseBg/ResureBtn");
		Assert.True(UIManager.getInstance().isPanelActive("ShopMarkPanel"));
		Assert.Equal(PlayerState.Death, Game.GetInstance().playerState);
		Assert.Equal(0, DataManager.instance.dataAI.diamond);

		DataManager.instance.dataAI.diamond = 10;
		game.Click("ShopMarkPanel/MoneyPanel/Btn_Back");
		// Cost is read just before the paid revive because the expected balance is 10 minus it,
		// e.g. a cost of 3 leaves 7.
		int cost = Game.GetInstance().Cost;
		game.Click("PlayerDeathPanel/PauseBg/ResureBtn");
		Assert.Equal(10 - cost, DataManager.instance.dataAI.diamond);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		float z = PlayerControl.Pc.Player.position.z;
		game.Wait(2f);
		// Moving more than 5 units along z in 2 s shows that the run really resumed after the
		// revive.
		Assert.True(PlayerControl.Pc.Player.position.z > z + 5f);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseStopsTheRunAndContinueCountsDownFirst()
	{
		var game = StartRun();
		game.Wait(12f);
		// Escape pauses the run. The z position must not change at all over the next second.
		game.Key("Escape");
		Assert.True(UIManager.getInstance().isPanelActive("InThePausePanel"));
		float z = PlayerControl.Pc.Player.position.z;
		game.Wait(1f);
		Assert.Equal(z, PlayerControl.Pc.Player.position.z);

		game.Click("InThePausePanel/PauseBg/ContinueBtn");
		// Continue first shows the countdown at 3. The 4.5 s wait covers the countdown, after
		// which TimerPanel is closed and the player has moved again.
		Assert.Contains("CountDown: sprite=daojishi_3", game.Show());
		game.Wait(4.5f);
		Assert.False(UIManager.getInstance().isPanelActive("TimerPanel"));
		Assert.True(PlayerControl.Pc.Player.position.z > z + 5f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void KeysAndSwipesChangeLaneAndTheRoadTurns()
	{
		var game = StartRun();
		game.Wait(12f);
		game.Key("A");
		game.Wait(0.5f);
		// A moves the body one lane left, to x = -1 within two decimals, and a right swipe brings
		// it back to 0.
		Assert.Equal(-1f, PlayerControl.Pc.PlayerBody.localPosition.x, 2);
		game.Swipe("right");
		game.Wait(0.5f);
		Assert.Equal(0f, PlayerControl.Pc.PlayerBody.localPosition.x, 2);

		// Off the middle lane the block at the straight's end is passed and the fork after it turns left.
		game.Swipe("left");
		// 22 more seconds, 34 in total, goes past the point where a middle-lane run would already
		// have died.
		game.Wait(22f);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		Assert.Equal(Vector3.left, Game.GetInstance().MoveDirection);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARunAfterOneWithAHigherStartingNaeLevelScoresFromZero()
	{
		// A save that owns the pirate goose, whose ability starts the nae level at 1; it runs first.
		var game = Play.Boot();
		// Character 8's level is set to 0 before it is selected and run.
		CharacterManager.instance.characterList[8].level = 0;
		game.Click("CharacterListPanel/ButtonSprite/CharacterView(Small)/UIGrid/player_goose_8");
		game.Wait(1f);
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		Assert.Equal(8, CharacterManager.instance.nowID);
		game.Wait(5f);
		// Escape and then the pause menu button end the first run and return to the characters
		// screen.
		game.Key("Escape");
		game.Click("InThePausePanel/PauseBg/MenuBtn");
		game.Wait(1f);

		game.Click("CharacterListPanel/ButtonSprite/CharacterView(Small)/UIGrid/player_goose_0");
		game.Wait(1f);
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		game.Wait(5f);
		Assert.Equal(0, CharacterManager.instance.nowID);
		Assert.True(Game.GetInstance().MoveDistance > 0);
		// The second run's score must not fall below its distance, e.g. a distance of 40 needs a
		// score of at least 40.
		Assert.True(Game.GetInstance().CurrantScore >= Game.GetInstance().MoveDistance);
		Assert.Empty(Engine.Exceptions);
	}
}
