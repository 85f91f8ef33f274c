/*
 * Drives the character list and the pet panel through clicks, the Escape key and simulated billing
 * callbacks. It checks both the Show dump and the saved stars, diamonds, levels and isLock flags
 * behind it. The constants are widget paths used by the clicks. Name builds the dump line expected
 * for a character's name from CharacterConfig. Tests that check saving boot again on the same
 * folder.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	const string Msg = "CharacterListPanel/CharacterSprite/CharacterMsg/";
	const string Level = Msg + "LevelButton";
	const string Right = "CharacterListPanel/ButtonSprite/ScrollButton(Right)";
	const string Left = "CharacterListPanel/ButtonSprite/ScrollButton(Left)";
	const string Thumbs = "CharacterListPanel/ButtonSprite/CharacterView(Small)/UIGrid/";
	const string Pet = "PetPanel/CenterWindow/";
	const string Bar = "PetPanel/ButtomBtnBar/SprBarBg/";

	/// <summary>
	/// Builds the CName line exactly as Show prints it, including the quotes, from the name in
	/// CharacterConfig.
	/// </summary>
	static string Name(int id) { return "CName: \"" + CharacterConfig.findAttrById(id).name + "\""; }

	static GameDriver OpenPets()
	{
		var game = Play.Boot();
		game.Click("CharacterListPanel/BottomMenu/PetButton");
		game.Wait(0.5f);
		return game;
	}

	[Fact]
	public void BrowsingTheCharactersShowsTheCentredOne()
	{
		var game = Play.Boot();
		// With 1000 stars, raising character 0 lights its first star. With 999 stars, the money
		// test below opens NoEnoughStar instead.
		DataManager.instance.dataAI.star = 1000;
		game.Click(Level);
		Assert.Contains("LevelStar0: sprite=msg_starOn", game.Show());

		game.Click(Right);
		game.Wait(1f);
		string screen = game.Show();
		Assert.Contains(Name(1), screen);
		Assert.Contains("LevelLabel: \"3,000\"", screen);
		Assert.Contains("LevelStar0: sprite=msg_starOff", screen);
		Assert.Contains("飞行道具时间 +1秒", screen);
		Assert.Contains("StartButton: sprite=btn_buyCharacter", screen);

		game.Click(Left);
		game.Wait(1f);
		Assert.Contains(Name(0), game.Show());
		Assert.Contains("LevelStar0: sprite=msg_starOn", game.Show());

		// Clicking a thumbnail centres that character. Character 3 is priced in diamonds, at 20.
		game.Click(Thumbs + "player_goose_3");
		game.Wait(1f);
		screen = game.Show();
		Assert.Contains(Name(3), screen);
		Assert.Contains("MsgIco: sprite=icoDiamond", screen);
		Assert.Contains("LevelLabel: \"20\"", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CharactersAreUnlockedAndRaisedWithStarsOrDiamondsAndSaved()
	{
		string save = Play.NewSaveFolder();
		var game = Play.Boot(save);
		DataManager.instance.dataAI.star = 5000;
		DataManager.instance.dataAI.diamond = 25;
		game.Click(Right);
		game.Wait(1f);
		// Two clicks on character 1: buying it for 3000 takes 5000 stars to 2000, and raising it
		// takes them to 1000. Character 3 then takes the 25 diamonds down to 5.
		game.Click(Level);
		game.Click(Level);
		Assert.Contains("LevelStar0: sprite=msg_starOn", game.Show());
		game.Click(Thumbs + "player_goose_3");
		game.Wait(1f);
		game.Click(Level);
		string screen = game.Show();
		Assert.Contains("MoneyStar: \"1,000\"", screen);
		Assert.Contains("MoneyDiamond: \"5\"", screen);
		Assert.Contains("StartButton: sprite=btn_startGame", screen);
		game.Key("N");

		Play.Boot(save);
		var list = CharacterManager.instance.characterList;
		Assert.Equal(new[] { 1, 0 }, new[] { list[1].level, list[3].level });
		// isLock reads true once a character has been bought. The money test expects it to stay
		// false when the purchase is refused.
		Assert.True(list[3].isLock);
		Assert.Equal(1000, DataManager.instance.dataAI.star);
		Assert.Equal(5, DataManager.instance.dataAI.diamond);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TooLittleMoneyOpensNoEnoughAndSpendsNothing()
	{
		var game = Play.Boot();
		// Each amount is one short of a price: 999 stars against 1000, and 19 diamonds against 20.
		DataManager.instance.dataAI.star = 999;
		DataManager.instance.dataAI.diamond = 19;
		game.Click(Level);
		Assert.Contains("[NoEnoughStar]", game.Show());
		game.Click("NoEnoughStar/Bg/BackBtn");
		Assert.DoesNotContain("[NoEnoughStar]", game.Show());

		game.Click(Thumbs + "player_goose_3");
		game.Wait(1f);
		game.Click(Level);
		Assert.Contains("[NoEnoughDiamond]", game.Show());
		game.Click("NoEnoughDiamond/Bg/BackBtn");
		Assert.DoesNotContain("[NoEnoughDiamond]", game.Show());

		Assert.Equal(999, DataManager.instance.dataAI.star);
		Assert.Equal(19, DataManager.instance.dataAI.diamond);
		Assert.Equal(0, CharacterManager.instance.characterList[0].level);
		Assert.False(CharacterManager.instance.characterList[3].isLock);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PaidCharactersAndPetStayLockedUntilThePaidPathRuns()
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.star = 99999;
		DataManager.instance.dataAI.diamond = 999;
		game.Click(Thumbs + "player_goose_6");
		game.Wait(1f);
		Assert.Contains("MsgIco: sprite=icoRMB", game.Show());
		game.Click(Level);
		// Play.Pay calls the SDK's private callbacks by reflection. Clicking Start alone must not
		// unlock character 6; only the MMfinished callback that follows does.
		Play.Pay("SetImsiInfo", "中国移动");
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		var list = CharacterManager.instance.characterList;
		Assert.False(list[6].isLock);

		Play.Pay("MMfinished", "30000873827507");
		Assert.True(list[6].isLock);
		Assert.Equal(0, list[6].level);
		// The same paid callback also leaves characters 7 and 8 open.
		Assert.False(list[7].isLock || list[8].isLock);
		Assert.Contains("StartButton: sprite=btn_startGame", game.Show());

		game.Click("CharacterListPanel/BottomMenu/PetButton");
		game.Wait(0.5f);
		// Five clicks to the right reach pet 5, the paid pet.
		for (int i = 0; i < 5; i++) game.Click(Pet + "Button_R");
		game.Wait(1f);
		game.Click(Pet + "UnLockButton");
		Assert.False(PetManager.instance.petList[5].isLock);
		Play.Pay("MMfinished", "30000873827510");
		Assert.True(PetManager.instance.petList[5].isLock);
		Assert.Contains("IntimacyLabel: \"10\"", game.Show());

		// The paid path spends neither stars nor diamonds.
		Assert.Equal(99999, DataManager.instance.dataAI.star);
		Assert.Equal(999, DataManager.instance.dataAI.diamond);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheChosenCharacterIsTheOneTheRunUses()
	{
		var game = Play.Boot();
		DataManager.instance.dataAI.star = 3000;
		Assert.Equal(0, CharacterManager.instance.CharacterData.id);
		game.Click(Right);
		game.Wait(1f);
		// Browsing alone does not change nowID. Only Start makes the centred character the chosen
		// one.
		Assert.Equal(0, CharacterManager.instance.nowID);
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		Assert.Equal(1, CharacterManager.instance.nowID);
		Assert.Equal(1, CharacterManager.instance.CharacterData.id);

		game.Click(Right);
		game.Wait(1f);
		Assert.Equal(1, CharacterManager.instance.CharacterData.id);
		// Scrolling right and back left re-centres character 1, so the run spawns player_goose_1.
		game.Click(Left);
		game.Wait(1f);
		game.Click("CharacterListPanel/StartButtonSprite/StartButton");
		game.Wait(2f);
		Assert.Equal("player_goose_1", PlayerControl.Pc.transform.root.name);
		Assert.Equal(1, CharacterManager.instance.CharacterData.id);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PetsAreBrowsedUnlockedAndRaised()
	{
		string save = Play.NewSaveFolder();
		var game = Play.Boot(save);
		DataManager.instance.dataAI.star = 5000;
		game.Click("CharacterListPanel/BottomMenu/PetButton");
		game.Wait(0.5f);
		string screen = game.Show();
		Assert.Contains("PetName: \"" + PetConfig.findAttrById(0).name + "\"", screen);
		Assert.Contains("MoneyStar: \"5,000\"", screen);
		// Two IntimacyButton clicks raise pet 0 to level 2, lighting one red heart, and set
		// add_score from PetConfig's ability entry for level 2. Unlocking pet 1 for 2000 then
		// leaves 600 of the 5000 stars.
		game.Click(Pet + "IntimacyButton");
		game.Click(Pet + "IntimacyButton");
		screen = game.Show();
		Assert.Contains("Intimacy1: sprite=uiPet_redHart", screen);
		Assert.Contains("Intimacy2: sprite=uiPet_grayHart", screen);
		Assert.Equal(PetConfig.findAttrByAbility(0, 2).add_score, PetManager.instance.add_score);

		game.Click(Pet + "Button_R");
		game.Wait(1f);
		Assert.Contains("PetName: \"" + PetConfig.findAttrById(1).name + "\"", game.Show());
		Assert.Contains("UnLockLabel: \"2000\"", game.Show());
		game.Click(Pet + "UnLockButton");
		Assert.Contains("IntimacyLabel: \"800\"", game.Show());
		Assert.Contains("MoneyStar: \"600\"", game.Show());

		Play.Boot(save);
		Assert.Equal(new[] { 2, 0 }, new[] { PetManager.instance.petList[0].level, PetManager.instance.petList[1].level });
		Assert.Equal(600, DataManager.instance.dataAI.star);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheBottomBarTabsAndTheMoneyBackButtonSwitchScreens()
	{
		var game = OpenPets();
		game.Click(Bar + "BtnMap");
		game.Wait(0.7f);
		Assert.Contains("[NotYetPanel]", game.Show());
		// Clicking the NotYetPanel itself closes it.
		game.Click("NotYetPanel");
		Assert.DoesNotContain("[NotYetPanel]", game.Show());
		game.Click(Bar + "BtnBaby");
		Assert.Contains("[PetPanel]", game.Show());

		// Each tab's Btn_Back returns to the character list, so PetButton reopens the pets before
		// the next tab is tried.
		foreach (string[] tab in new[] { new[] { "ButtomBtnBar/SprBarBg/BtnTask", "TasktPanel" },
			new[] { "ButtomBtnBar/SprBarBg/BtnAchievement", "AchievementPanel" }, new[] { "MoneyPanel/Sprite/RankButton", "RankListPanel" } })
		{
			game.Click("PetPanel/" + tab[0]);
			game.Wait(0.2f);
			Assert.StartsWith("[" + tab[1] + "]", game.Show());
			game.Click(tab[1] + "/MoneyPanel/Btn_Back");
			game.Wait(0.2f);
			Assert.StartsWith("[CharacterListPanel]", game.Show());
			game.Click("CharacterListPanel/BottomMenu/PetButton");
			game.Wait(0.2f);
		}

		game.Click(Bar + "BtnBack");
		game.Wait(0.5f);
		Assert.StartsWith("[CharacterListPanel]", game.Show());
		Assert.DoesNotContain("[PetPanel]", game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheTitleScreenLeadsBackToTheCharacters()
	{
		var game = Play.Boot();
		game.Click("CharacterListPanel/TitleButton");
		// The first line of the dump names the top panel.
		Assert.Equal("[LoginPanel]", game.Show().Split('\n')[0]);
		Assert.DoesNotContain("[CharacterListPanel]", game.Show());
		game.Click("LoginPanel/LoginButton");
		game.Wait(0.5f);
		Assert.DoesNotContain("[LoginPanel]", game.Show());
		Assert.Contains(Name(0), game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheBackKeyAsksBeforeQuitting()
	{
		var game = Play.Boot();
		game.Key("Escape");
		game.Wait(0.1f);
		Assert.Contains("[ExitGamePanel]", game.Show());
		// ResureBtn closes the quit prompt without quitting. Only ExitBtn sets QuitRequested.
		game.Click("ExitGamePanel/PauseBg/ResureBtn");
		Assert.DoesNotContain("[ExitGamePanel]", game.Show());
		Assert.False(Application.QuitRequested);

		game.Key("Escape");
		game.Wait(0.1f);
		game.Click("ExitGamePanel/PauseBg/ExitBtn");
		Assert.True(Application.QuitRequested);
		Assert.Empty(Engine.Exceptions);
	}
}
