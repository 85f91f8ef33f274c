using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Power-ups picked up on the first straight of a run (road along +z from 0). DaQiao (scene 1, dq_straight_obstacle_b):
/// magnet in the left lane at z 10, double stars in the right lane at z 10, shield in the right lane at z 100; stars
/// in the middle lane at z 20..32, a block in the middle lane at z 170. AnJie (scene 0, aj_straight_obstacle_b): gyro fly in
/// the right lane at z 10, super man in the left lane at z 20, a tilt-slide zone over z 40..70, a road block in the
/// middle lane at z 88, the machine gun in the left lane at z 130, a block in the middle lane at z 170.
/// </summary>
public class PowerUpTests
{
	const string Start = "CharacterListPanel/StartButtonSprite/StartButton";

	static GameDriver StartRun(int sceneId, Action<GameDriver> before = null)
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.SceneID = sceneId;
		if (before != null) before(game);
		game.Click(Start);
		return game;
	}

	static void RunTo(GameDriver game, float z)
	{
		Play.WaitFor(game, () => PlayerControl.Pc && PlayerControl.Pc.Player && PlayerControl.Pc.Player.position.z >= z);
	}

	static Game G { get { return Game.GetInstance(); } }
	static Transform Body { get { return PlayerControl.Pc.PlayerBody; } }

	[Fact]
	public void MagnetDrawsInTheMiddleLanesStarsForItsTimeAndTheBodyBlinksWhenItEnds()
	{
		var game = StartRun(1);
		RunTo(game, -3f);
		game.Key("A");
		RunTo(game, 12f);
		Assert.Equal(PropsState.AbsorbStars, G.propsState);
		// 10 s of ItemConfig's magnet and 1 s of the save's first pet, whose ability is the magnet.
		Assert.Equal(11f, G.propsAbsorbStarsTime_f);
		Assert.NotNull(Body.Find("child_tiantian"));
		Assert.NotNull(GameObject.Find("citie"));
		Assert.Contains("ItemSprite/ItemIco: sprite=uiItem_ico_tiantian", game.Show());

		RunTo(game, 40f);
		Assert.Equal(-1f, Body.localPosition.x, 2);
		Assert.True(G.CurrantStar >= 5);
		Assert.Contains("ItemSprite/ItemLine: slider=0.", game.Show());

		Play.WaitFor(game, () => G.propsState == PropsState.BlinkSuperMan, 15f);
		Assert.DoesNotContain("ItemSprite", game.Show());
		SkinnedMeshRenderer skin = Body.GetComponentInChildren<SkinnedMeshRenderer>();
		game.Wait(0.25f);
		Assert.False(skin.enabled);
		Play.WaitFor(game, () => G.propsState == PropsState.None, 3f);
		Assert.True(skin.enabled);
		Assert.Null(Body.Find("child_tiantian"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void DoubleStarsCountEachStarTwiceAndDressTheStarsInTheDoubleMaterials()
	{
		var game = StartRun(1);
		RunTo(game, -3f);
		game.Key("D");
		RunTo(game, 12f);
		Assert.Equal(PropsState.DoubleStars, G.propsState);
		game.Key("A");
		RunTo(game, 18f);
		Material[] doubled = G.DoubleStarsMatGroup;
		Assert.NotNull(doubled[0]);
		Assert.Equal(doubled[1], GameObject.Find("dq_straight_obstacle_b/Star32").renderer.materials[1]);
		Assert.Contains("ItemSprite/ItemIco: sprite=uiItem_ico_sendie", game.Show());

		RunTo(game, 36f);
		Assert.Equal(10f, G.CurrantStar);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShieldTakesTheNextHitAndTheRunGoesOn()
	{
		var game = StartRun(1);
		RunTo(game, 70f);
		game.Key("D");
		RunTo(game, 104f);
		Assert.Equal(PropsState.Resist, G.propsState);
		Assert.NotNull(Body.Find("Effects-baohuzhao1"));
		game.Key("A");

		RunTo(game, 175f);
		Assert.Equal(PlayerState.Alive, G.playerState);
		Assert.Equal(PropsState.BlinkSuperMan, G.propsState);
		Assert.Null(Body.Find("Effects-baohuzhao1"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MachineGunBreaksTheBlockAheadAndStopsFiringWhenItEnds()
	{
		var game = StartRun(0);
		RunTo(game, 75f);
		game.Key("A");
		RunTo(game, 133f);
		Assert.Equal(PropsState.Attack, G.propsState);
		Assert.NotNull(PlayerControl.Pc.m_bulletControl);
		Assert.NotNull(GameObject.Find("jiqiang"));
		Assert.Contains("ItemSprite/ItemIco: sprite=uiItem_ico_shitou", game.Show());
		game.Key("D");

		GameObject block = GameObject.Find("aj_straight_obstacle_b/Block");
		Play.WaitFor(game, () => !block.activeSelf, 5f);
		Assert.True(PlayerControl.Pc.Player.position.z < 165f);
		Assert.NotNull(GameObject.Find("gunBullet"));

		Play.WaitFor(game, () => G.propsState != PropsState.Attack, 10f);
		Assert.Null(PlayerControl.Pc.m_bulletControl);
		game.Wait(0.1f);
		Assert.Null(GameObject.Find("gunBullet"));
		Assert.Equal(PlayerState.Alive, G.playerState);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SuperManRidesTheDragonThroughTheRoadBlock()
	{
		var game = StartRun(0);
		RunTo(game, -3f);
		game.Key("A");
		RunTo(game, 24f);
		Assert.Equal(PropsState.SurperMan, G.propsState);
		Assert.NotNull(Body.Find("child_anjila"));
		Assert.Equal(HandState.Horizontal, G.HandState);
		Assert.Equal(0f, Body.localPosition.x, 2);

		GameObject roadblock = GameObject.Find("aj_straight_obstacle_b/roadblock");
		RunTo(game, 100f);
		Assert.False(roadblock.activeSelf);
		Assert.Equal(PlayerState.Alive, G.playerState);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void GyroFlyLastsLongerForTheCharacterWithThatAbilityAndIsSteeredByTilt()
	{
		// The second character, bought on the characters screen, runs.
		var game = StartRun(0, g =>
		{
			DataManager.instance.dataAI.star = 3000;
			g.Click("CharacterListPanel/ButtonSprite/ScrollButton(Right)");
			g.Wait(1f);
			g.Click(Start);
		});
		RunTo(game, -3f);
		game.Key("D");
		RunTo(game, 12f);
		Assert.Equal(RunState.GyroFly, G.runState);
		// 8 s of ItemConfig's fly and 1 s of the second character's ability.
		Assert.Equal(9f, G.propsGyroFlyTime_f);
		Assert.NotNull(Body.Find("child_haimi"));

		game.Tilt(-0.2f);
		game.Wait(1f);
		Assert.Equal(-1f, Body.localPosition.x, 2);
		game.Tilt(0.2f);
		game.Wait(1f);
		Assert.Equal(1f, Body.localPosition.x, 2);
		Assert.True(PlayerControl.Pc.PlayerRigid.localPosition.y > 4f);

		Play.WaitFor(game, () => G.runState == RunState.Run, 15f);
		game.Wait(1.5f);
		Assert.True(PlayerControl.Pc.PlayerRigid.position.y < 0.1f);
		Assert.Equal(PlayerState.Alive, G.playerState);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheTiltSlideZoneSteersByTiltFromItsStartToItsEnd()
	{
		var game = StartRun(0);
		RunTo(game, 42f);
		Assert.Equal(RunState.GyroSli, G.runState);
		game.Tilt(-0.2f);
		game.Wait(2f);
		Assert.True(Body.localPosition.x < -0.3f);

		RunTo(game, 73f);
		Assert.Equal(RunState.Run, G.runState);
		Assert.Equal(Vector3.zero, Body.localEulerAngles);
		float x = Body.localPosition.x;
		game.Tilt(0.2f);
		game.Wait(0.5f);
		Assert.Equal(x, Body.localPosition.x);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheToolsUsedBeforeTheRunRaiseTheMultiplierAndDoubleTheStars()
	{
		var game = StartRun(1, g =>
		{
			DataManager.instance.upDataToolAoto(ItemMannger.instance.naeBroadItem_constId, 1);
			DataManager.instance.upDataToolAoto(ItemMannger.instance.starlessItem_constId, 1);
		});
		game.Wait(2f);
		game.Click("StartUseItemsPanel/item1");
		game.Click("StartUseItemsPanel/item2");
		Assert.Equal(0, DataManager.instance.getDataToolAoto(ItemMannger.instance.naeBroadItem_constId));
		Assert.Equal(0, DataManager.instance.getDataToolAoto(ItemMannger.instance.starlessItem_constId));

		RunTo(game, 36f);
		string hud = game.Show();
		Assert.Contains("NaeDbLabel: \"6\"", hud);
		Assert.Contains("StarBg/Double_spr: sprite=double_star", hud);
		Assert.Equal(10f, G.CurrantStar);
		Assert.Equal(6f * G.MoveDistance, G.CurrantScore, 1);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AtTheScoreThresholdTheBonusFlightLiftsThePlayerThroughTheStarGameAndBringsItBackToTheRoad()
	{
		// A save with the top nae level: the magnet's points then pass the first threshold as the next straight begins.
		var game = StartRun(1, g => DataManager.instance.dataAI.NE_DB = 99);
		RunTo(game, -3f);
		game.Key("A");
		Play.WaitFor(game, () => PlayerControl.Pc.PlayerRigid.GetComponent<FlyUpGetStarControl>() != null);
		Assert.Equal(RunState.GyroTouchMove, G.runState);
		Assert.Equal(1, SceneControl.Instance.FlyUpGetStarIndex);
		// The stars less than 14 above the player come out: those at heights 4, 7, 10 and 13.
		Assert.Equal(4, GameObject.Find("stargame001/starParent").transform.childCount);
		// The finger drags the goose to the middle, where the stars are.
		game.Swipe("up");
		float stars = G.CurrantStar;
		game.Wait(2f);
		Assert.NotNull(GameObject.Find("stargame001/starParent/xingxingPanel"));
		Assert.True(PlayerControl.Pc.PlayerRigid.localPosition.y > 10f);

		Play.WaitFor(game, () => G.runState == RunState.Run, 10f);
		Assert.True(G.CurrantStar >= stars + 10);
		Assert.Null(PlayerControl.Pc.PlayerRigid.GetComponent<FlyUpGetStarControl>());
		Assert.Contains("StarLabel: \"" + G.CurrantStar + "\"", game.Show());
		Vector3 from = PlayerControl.Pc.Player.position;
		game.Wait(3f);
		Assert.Null(GameObject.Find("stargame001"));
		Assert.True(PlayerControl.Pc.PlayerRigid.localPosition.y < 0.1f);
		Assert.True((PlayerControl.Pc.Player.position - from).magnitude > 10f);
		Assert.Equal(PlayerState.Alive, G.playerState);
		Assert.Empty(Engine.Exceptions);
	}
}
