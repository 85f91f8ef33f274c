using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	// A run whose star count passes BossControl's first threshold (600 stars): the next straight comes with no
	// obstacle and brings the boss as the player enters it. The player keeps to the left lane, clear of the
	// first straight's block.
	static GameDriver RunToTheBossFlash(int diamonds = 0)
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.diamond = diamonds;
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		game.Wait(12f);
		game.Key("A");
		Game.GetInstance().CurrantStar = 600;
		Play.WaitFor(game, () => PlayerControl.Pc.m_nPlayBossTimes != 0, 40f);
		Assert.Equal(1, PlayerControl.Pc.m_nPlayBossTimes);
		return game;
	}

	static BossAnJieDog[] Dogs()
	{
		return Object.FindObjectsOfType(typeof(BossAnJieDog)).Cast<BossAnJieDog>().ToArray();
	}

	static void MoveToLane(GameDriver game, float lane)
	{
		for (int i = 0; i < 2 && Mathf.Round(PlayerControl.Pc.PlayerBody.localPosition.x) != lane; i++)
		{
			game.Key(lane < PlayerControl.Pc.PlayerBody.localPosition.x ? "A" : "D");
			game.Wait(0.4f);
		}
	}

	// Plays the fight as a player would until done() holds: taps each dog and steps out of the lane of a red
	// dog (which can't be tapped) that comes from behind.
	static void Fight(GameDriver game, System.Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++)
		{
			BossAnJieDog[] dogs = Dogs();
			if (dogs.Any(d => !(d is BossRedDog))) game.Click("player_boss_dog");
			float z = PlayerControl.Pc.PlayerBody.position.z;
			float[] redLanes = dogs.Where(d => d is BossRedDog && d.transform.position.z < z).Select(d => d.transform.position.x).ToArray();
			float lane = Mathf.Round(PlayerControl.Pc.PlayerBody.localPosition.x);
			if (redLanes.Contains(lane))
				MoveToLane(game, new[] { -1f, 0f, 1f }.Where(x => !redLanes.Contains(x)).OrderBy(x => Mathf.Abs(x - lane)).First());
			game.Wait(0.1f);
		}
		Assert.True(done());
	}

	static GameDriver WinAFight()
	{
		var game = RunToTheBossFlash();
		game.Wait(2.2f);
		Fight(game, () => BossControl.BC.m_bIsEnd);
		// The dead boss speeds up, its boss_end reaches the player, and after the flash the road comes back.
		game.Wait(8f);
		Assert.Null(BossControl.BC);
		return game;
	}

	[Fact]
	public void ABossFightFromItsTriggerToAWin()
	{
		var game = RunToTheBossFlash();
		Assert.NotNull(GameDriver.Container.Find("MainScenePanel/BossFlashPanel"));
		Assert.Null(BossControl.BC);
		game.Wait(2.2f);
		Assert.IsType<BossViewAnJieBack>(BossControl.BC.GetBossView());
		Assert.True(PlayerControl.Pc.m_bIsPlayingBoss);
		Transform boss = BossControl.BC.GetBossItem().transform;
		Assert.True(boss.position.z < PlayerControl.Pc.Player.position.z);
		Transform hpLine = boss.Find("bossHP/HPLine");
		Assert.Equal(1f, hpLine.localScale.x);

		Fight(game, () => Game.GetInstance().BossDogSum == 1);
		Assert.Equal(6f / 7f, hpLine.localScale.x, 3);
		Fight(game, () => BossControl.BC.m_bIsEnd);
		Assert.Equal(7, Game.GetInstance().BossDogSum);
		Assert.Equal(0f, hpLine.localScale.x);
		game.Wait(0.1f);
		Assert.Empty(Dogs());

		game.Wait(8f);
		Assert.Null(BossControl.BC);
		Assert.False(boss);
		Assert.False(PlayerControl.Pc.m_bIsPlayingBoss);
		Assert.Equal(1, DataManager.instance.dataAI.beatAnJieNum);
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		Assert.NotNull(SceneControl.Instance.curView.Section.transform.Find("NewMapArrow"));
		Assert.True(SceneControl.Instance.CanNewMap);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ADeathInTheFightClearsTheDogsAndAReviveRestartsTheBoss()
	{
		var game = RunToTheBossFlash(diamonds: 10);
		game.Wait(2.2f);
		BossItemBase boss = BossControl.BC.GetBossItem();
		MoveToLane(game, Dogs().First().transform.position.x);
		Play.WaitFor(game, () => Game.GetInstance().playerState != PlayerState.Alive, 5f);
		Assert.Equal(PlayerState.Death, Game.GetInstance().playerState);
		Assert.Empty(Dogs());

		game.Wait(3f);
		game.Click("PlayerDeathPanel/PauseBg/ResureBtn");
		Assert.Equal(PlayerState.Alive, Game.GetInstance().playerState);
		Assert.True(PlayerControl.Pc.m_bIsPlayingBoss);
		Assert.False(boss);
		BossItemBase newBoss = BossControl.BC.GetBossItem();
		Assert.Equal(1f, newBoss.transform.Find("bossHP/HPLine").localScale.x);
		// Back at the start of the boss road, the boss 12 behind the player; it chases at the player's speed.
		Assert.Equal(8f, newBoss.transform.position.z, 1);
		Assert.True(PlayerControl.Pc.Player.position.z < 21f);
		game.Wait(1f);
		Assert.Equal(12f, PlayerControl.Pc.Player.position.z - newBoss.transform.position.z, 0);
		Assert.True(newBoss.transform.position.z > 18f);
		Assert.NotEmpty(Dogs());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SettlingADeathInTheFightGoesBackToTheCharactersScreen()
	{
		var game = RunToTheBossFlash();
		game.Wait(2.2f);
		MoveToLane(game, Dogs().First().transform.position.x);
		Play.WaitFor(game, () => Game.GetInstance().playerState != PlayerState.Alive, 5f);
		game.Wait(3f);
		game.Click("PlayerDeathPanel/PauseBg/MenuBtn");
		game.Click("ClearPagePanel/ButtonSprite/Button_Main");
		game.Wait(4f);
		Assert.True(UIManager.getInstance().isPanelActive("CharacterListPanel"));
		Assert.Null(BossControl.BC);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterAWinTheNewMapPieceStartsTheNextScene()
	{
		var game = WinAFight();
		ChangeSceneBar bar = ChangeSceneBar.getInstance;
		Assert.Equal("mapFont0", bar.transform.Find("MapSprite/MapFont").GetComponent<UITexture>().mainTexture.name);

		// The fork's right branch leads to the new-map piece.
		MoveToLane(game, 1f);
		Play.WaitFor(game, () => SceneControl.Instance.CurSceneName != "DaQiao", 10f);
		Assert.Equal("AnJie", SceneControl.Instance.CurSceneName);
		Assert.True(UIManager.getInstance().isPanelActive("LoadingPanel"));
		game.Wait(12f);
		Assert.StartsWith("aj_", SceneControl.Instance.curView.Section.name);

		// The win counts for the achievements when the run ends.
		for (int i = 0; i < 30 && Game.GetInstance().playerState == PlayerState.Alive; i++) game.Wait(1f);
		game.Wait(3.5f);
		game.Click("PlayerDeathPanel/PauseBg/MenuBtn");
		Assert.Equal(1, AchieveManager.instance.achieveList.First(a => a.achieveConfigData.require.achieve_type == 3).state);
		Assert.Empty(Engine.Exceptions);
	}
}
