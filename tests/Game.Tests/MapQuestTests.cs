/*
 * Drives the map list, quest and achievement screens through clicks, then reads the text dump from
 * game.Show. Tests check both what the panels display and the save data behind them: NE, diamonds,
 * SceneID, quest objects and achievement states. The helpers seed a save and open a screen before
 * the checks. Several tests boot a second time on the same folder to prove that a choice or a
 * replacement was saved, not only shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MapQuestTests
{
	// Paths as Show prints them, below the panel; a click names the panel first.
	const string Bars = "MapView/MapGrid/";
	const string Tasks = "TaskContent/PanTaskList/";
	const string Achievements = "AchievementContent/ScrollView/ScrollGrid/";

	/// <summary>
	/// The first boot only creates the save. NE and diamonds are written with SaveData, and the
	/// second boot reloads them, so the screens read them as a fresh launch would.
	/// </summary>
	static GameDriver BootWith(string save, int nae, int diamonds)
	{
		Play.Boot(save);
		DataManager.instance.dataAI.NE = nae;
		DataManager.instance.dataAI.diamond = diamonds;
		DataManager.instance.SaveData();
		return Play.Boot(save);
	}

	static GameDriver OpenTasks(int diamonds)
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.diamond = diamonds;
		game.Click("CharacterListPanel/BottomMenu/QuestButton");
		game.Wait(1.2f);
		return game;
	}

	static void OpenAchievements(GameDriver game)
	{
		game.Click("CharacterListPanel/BottomMenu/QuestButton");
		// The achievement tab is reached only through the quest panel's AchieButton, so both
		// clicks are needed in this order.
		game.Click("TasktPanel/UIViewBox/SprListBg/SprBrid/AchieButton");
		game.Wait(0.7f);
	}

	/// <summary>
	/// Returns the index of the first row with require type 1 and some 1. If no row matches it
	/// returns -1, and callers index the list with it directly.
	/// </summary>
	static int LifetimeBeatsRow()
	{
		return AchieveManager.instance.achieveList.FindIndex(a => a.achieveConfigData.require.achieve_type == 1 && a.achieveConfigData.require.some == 1);
	}

	[Fact]
	public void AMapUnlockedByTheNaeLevelIsChosenForItsCostAndSavedForTheNextRun()
	{
		string save = Play.NewSaveFolder();
		// NE 50 with 10 diamonds leaves map 0 open and affordable. The later check expects 10
		// minus StartCost diamonds after choosing it.
		var game = BootWith(save, 50, 10);
		var scene = ConfigGenetic.GetInstance().GetScene(0);
		int scenes = ConfigGenetic.GetInstance().GetSceneLength();
		game.Click("CharacterListPanel/BottomMenu/MapButton");
		game.Wait(0.7f);
		string screen = game.Show();
		// Bars are numbered from 0, so there is exactly one bar per scene: MapBar(scenes-1) exists
		// and MapBar(scenes) does not.
		Assert.Contains(Bars + "MapBar" + (scenes - 1) + "/", screen);
		Assert.DoesNotContain(Bars + "MapBar" + scenes, screen);
		// GotIt marks the map currently chosen. On a fresh save that is map 1, which matches the
		// SceneID of 1 seen in the locked-map test.
		Assert.Contains(Bars + "MapBar1/MapSprite/GotIt", screen);
		Assert.Contains(Bars + "MapBar0/MapSprite/BarBtn_Start/BarNum: \"×" + scene.StartCost + "\"", screen);

		game.Click("MapListPanel/" + Bars + "MapBar0/MapSprite/BarBtn_Start");
		Assert.Equal(10 - scene.StartCost, DataManager.instance.dataAI.diamond);
		Assert.Equal(0, DataManager.instance.dataAI.SceneID);
		Assert.Equal(scene.SceneName, SceneControl.Instance.CurSceneName);
		screen = game.Show();
		// After the choice, GotIt moves to bar 0 and bar 1 gets a start button instead.
		Assert.Contains(Bars + "MapBar0/MapSprite/GotIt", screen);
		Assert.Contains(Bars + "MapBar1/MapSprite/BarBtn_Start", screen);
		Assert.Empty(Engine.Exceptions);

		// Booting the same folder again proves SceneID 0 was saved. SetSceneName then maps that ID
		// back to the scene's name.
		Play.Boot(save);
		Assert.Equal(0, DataManager.instance.dataAI.SceneID);
		SceneControl.Instance.SetSceneName(DataManager.instance.dataAI.SceneID);
		Assert.Equal(scene.SceneName, SceneControl.Instance.CurSceneName);
	}

	[Fact]
	public void AnUnlockedMapNotYetDownloadedOffersTheDownloadButNoStart()
	{
		var game = BootWith(Play.NewSaveFolder(), 50, 10);
		// Clearing Loaded on scene 0's config makes its bar offer the download button in place of
		// start.
		ConfigGenetic.GetInstance().GetScene(0).Loaded = false;
		game.Click("CharacterListPanel/BottomMenu/MapButton");
		game.Wait(0.7f);
		string screen = game.Show();
		Assert.Contains(Bars + "MapBar0/MapSprite/BarBtn_DownLoad", screen);
		Assert.DoesNotContain(Bars + "MapBar0/MapSprite/BarBtn_Start", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AMapBelowItsNaeLevelStaysLockedAndCannotBeChosen()
	{
		// NE 20 is below map 0's UnLockCondition. The lock label shows that required level.
		var game = BootWith(Play.NewSaveFolder(), 20, 10);
		game.Click("CharacterListPanel/BottomMenu/MapButton");
		game.Wait(0.7f);
		string screen = game.Show();
		Assert.Contains(Bars + "MapBar0/MapSprite/LockSprite/LevelSprite/LevelLabel: \"×" + ConfigGenetic.GetInstance().GetScene(0).UnLockCondition + "\"", screen);
		Assert.DoesNotContain(Bars + "MapBar0/MapSprite/BarBtn_Start", screen);

		// Clicking the start path on a locked bar must change nothing: unLock[0] stays false,
		// SceneID stays at its default 1, and diamonds stay at 10.
		game.Click("MapListPanel/" + Bars + "MapBar0/MapSprite/BarBtn_Start");
		Assert.False(DataManager.instance.dataAI.unLock[0]);
		Assert.Equal(1, DataManager.instance.dataAI.SceneID);
		Assert.Equal(10, DataManager.instance.dataAI.diamond);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheQuestScreenShowsTheNaeLevelAndThreeQuestsAndBtnNextPaysToReplaceOne()
	{
		var game = OpenTasks(10);
		List<QuestLevelXmlConfigData> quests = QuestManager.instance.questLevelList;
		string screen = game.Show();
		Assert.Contains("SprCurLv/LabCurLv: \"×1\"", screen);
		Assert.Contains("SprNextLv/LabNextLv: \"×2\"", screen);
		for (int i = 0; i < 3; i++)
			Assert.Contains(Tasks + "Scale" + i + "/PanTaskItem" + i + "/LabTask: \"" + quests[i].xmlConfigData.explain + "\"", screen);

		// BtnNext replaces quest 1 with a new object of type_id 1. It charges the diamond price of
		// the old quest, not the new one.
		var old = quests[1];
		game.Click("TasktPanel/" + Tasks + "Scale1/PanTaskItem1/BtnNext");
		Assert.NotSame(old, quests[1]);
		Assert.Equal(1, quests[1].type_id);
		Assert.Equal(10 - old.xmlConfigData.diamond, DataManager.instance.dataAI.diamond);
		// The wait lets the swap finish. No object named pantemp may remain in the dump
		// afterwards.
		game.Wait(1.2f);
		screen = game.Show();
		Assert.DoesNotContain("pantemp", screen);
		Assert.Contains(Tasks + "Scale1/PanTaskItem1/LabTask: \"" + quests[1].xmlConfigData.explain + "\"", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheNaeBarShowsHowMuchOfTheLevelIsDone()
	{
		var game = Play.Boot();
		// NE 190 should show level 4 with the bar nine tenths full. The 4 s wait lets the bar
		// settle before the dump is read.
		DataManager.instance.dataAI.NE = 190;
		game.Click("CharacterListPanel/BottomMenu/QuestButton");
		game.Wait(4f);
		string screen = game.Show();
		Assert.Contains("SprCurLv/LabCurLv: \"×4\"", screen);
		Assert.Contains("BarExp: slider=0.9", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ACompletedQuestIsShownAsDoneAndThenReplaced()
	{
		string save = Play.NewSaveFolder();
		var game = Play.Boot(save);
		var done = QuestManager.instance.questLevelList[0];
		// Quest 0 is set to id (0, 1) and marked completed, and all_dist is raised to its required
		// amount. NE is read before the run so the test can check that settling the run leaves it
		// unchanged.
		done.setID(0, 1);
		done.is_completed = true;
		DataManager.instance.dataAI.all_dist = done.xmlConfigData.require.num;
		int nae = DataManager.instance.dataAI.NE;
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		Play.WaitFor(game, () => UIManager.getInstance().isPanelActive("PlayerDeathPanel"));
		game.Click("PlayerDeathPanel/PauseBg/MenuBtn");
		game.Click("ClearPagePanel/ButtonSprite/Button_Main");
		Assert.Equal(nae, DataManager.instance.dataAI.NE);

		game.Click("CharacterListPanel/BottomMenu/QuestButton");
		game.Wait(0.2f);
		string screen = game.Show();
		// While shown as done, the row uses the finished frame and stage sprite and has no
		// BtnNext.
		Assert.Contains(Tasks + "Scale0/PanTaskItem0/SprBg: sprite=frame_onFinish", screen);
		Assert.Contains(Tasks + "Scale0/PanTaskItem0/SprTaskStage", screen);
		Assert.DoesNotContain(Tasks + "Scale0/PanTaskItem0/BtnNext", screen);

		// After 2.5 s the finished quest is replaced by a new, uncompleted one. The reboot below
		// checks that this replacement was saved.
		game.Wait(2.5f);
		Assert.NotSame(done, QuestManager.instance.questLevelList[0]);
		Assert.False(QuestManager.instance.questLevelList[0].is_completed);
		screen = game.Show();
		Assert.Contains(Tasks + "Scale0/PanTaskItem0/SprBg: sprite=frame_unFinish", screen);
		Assert.DoesNotContain("pantemp", screen);
		Assert.Empty(Engine.Exceptions);
		Play.Boot(save);
		Assert.False(QuestManager.instance.questLevelList[0].is_completed);
	}

	[Fact]
	public void ARerollWithTooFewDiamondsChangesNothing()
	{
		// With 0 diamonds, a reroll must keep the same quest object and diamond count and open
		// NoEnoughDiamond instead.
		var game = OpenTasks(0);
		var old = QuestManager.instance.questLevelList[1];
		game.Click("TasktPanel/" + Tasks + "Scale1/PanTaskItem1/BtnNext");
		Assert.Same(old, QuestManager.instance.questLevelList[1]);
		Assert.Equal(0, DataManager.instance.dataAI.diamond);
		string screen = game.Show();
		Assert.Contains("[NoEnoughDiamond]", screen);
		Assert.DoesNotContain("pantemp", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheAchievementsListEveryRowAndBtnGetClaimsACompletedRowOnce()
	{
		var game = Play.Boot();
		// CasualNae 100 is fed to OnAchieveNEbumpUpdate before the panel opens. The counter label
		// should then read 2 out of all rows.
		Game.GetInstance().CasualNae = 100;
		AchieveManager.instance.OnAchieveNEbumpUpdate();
		int row = LifetimeBeatsRow();
		int award = AchieveManager.instance.achieveList[row].achieveConfigData.award;
		OpenAchievements(game);
		int rows = AchieveConfig.getAll().Length;
		string screen = game.Show();
		Assert.DoesNotContain("[TasktPanel]", screen);
		Assert.Contains(Achievements + "AchievementItem" + (rows - 1) + "/", screen);
		Assert.DoesNotContain(Achievements + "AchievementItem" + rows + "/", screen);
		Assert.Contains("LabPerc: \"2\"", screen);
		Assert.Contains("LabPercAll: \"" + rows + "\"", screen);

		string item = Achievements + "AchievementItem" + row + "/AchievementSprite/";
		// BtnGet is clicked twice, but the diamonds equal one award (the fresh save starts at 0).
		// State 2 then replaces BtnGet with SprHaveGetted.
		game.Click("AchievementPanel/" + item + "BtnGet");
		game.Click("AchievementPanel/" + item + "BtnGet");
		Assert.Equal(award, DataManager.instance.dataAI.diamond);
		Assert.Equal(2, AchieveManager.instance.achieveList[row].state);
		screen = game.Show();
		Assert.Contains(item + "SprHaveGetted", screen);
		Assert.DoesNotContain(item + "BtnGet", screen);

		game.Click("AchievementPanel/UIViewBox/SprBrid/TaskButton");
		Assert.Contains("[TasktPanel]", game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AClaimedAwardIsNotMadeClaimableAgainByALaterRun()
	{
		var game = Play.Boot();
		int row = LifetimeBeatsRow();
		// The row is set to state 2 before the update. A later run reaching the same NE must leave
		// it at 2.
		AchieveManager.instance.achieveList[row].state = 2;
		Game.GetInstance().CasualNae = 100;
		AchieveManager.instance.OnAchieveNEbumpUpdate();
		Assert.Equal(2, AchieveManager.instance.achieveList[row].state);

		OpenAchievements(game);
		string screen = game.Show();
		Assert.Contains(Achievements + "AchievementItem" + row + "/AchievementSprite/SprHaveGetted", screen);
		Assert.DoesNotContain(Achievements + "AchievementItem" + row + "/AchievementSprite/BtnGet", screen);
	}

	[Fact]
	public void ARunsPickupsAreCountedOnceHoweverManyAchievementsWatchThatItem()
	{
		Play.Boot();
		// Ten gyro fly pickups must add 10 to ItemGetNum[1] once, even though two rows watch item
		// 1. Each row's state is 1 only if its num is at most 10.
		Game.GetInstance().propsGyroFlyTouchCount_n = 10;
		AchieveManager.instance.OnAchieveGetItemUpdate();
		Assert.Equal(10, DataManager.instance.dataAI.ItemGetNum[1]);
		var rows = AchieveManager.instance.achieveList.FindAll(a => a.achieveConfigData.require.achieve_type == 5 && a.achieveConfigData.require.item_id == 1);
		Assert.Equal(2, rows.Count);
		foreach (var a in rows)
			Assert.Equal(a.achieveConfigData.require.num <= 10 ? 1 : 0, a.state);
	}
}
