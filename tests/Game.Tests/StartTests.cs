/*
 * Checks start-up and the save file. A fresh boot shows the characters screen on character 0 with
 * no stars. A second boot of the same folder restores money, top score, character level and tool
 * lists. A save whose device id was replaced is ignored and the game starts fresh.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartOpensTheCharactersScreenWithTheFirstCharacter()
	{
		var game = Play.Boot();
		string screen = game.Show();
		Assert.Contains("[CharacterListPanel]", screen);
		Assert.Contains("CName: \"" + CharacterConfig.findAttrById(0).name + "\"", screen);
		Assert.Contains("MoneyPanel/TopLeftSprite1/MoneyStar: \"0\"", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASaveIsRestoredByTheNextStart()
	{
		string save = Play.NewSaveFolder();
		var game = Play.Boot(save);
		DataManager.instance.dataAI.star = 5000;
		DataManager.instance.dataAI.diamond = 7;
		DataManager.instance.dataAI.topScore = 1234;
		int level = CharacterManager.instance.characterList[0].level;
		var items = new System.Collections.Generic.List<ItemAI>();
		// Two ItemAI entries, each set with setData(3), are added as one list, so the reload must
		// give a first list with a Count of 2.
		for (int i = 0; i < 2; i++) { items.Add(new ItemAI()); items[i].setData(3); }
		DataManager.instance.dataAI.itemAIList.Add(items);
		game.Click("CharacterListPanel/CharacterSprite/CharacterMsg/LevelButton");
		// The level-up is paid in stars, so its price is what the click took from 5000, e.g. 4200
		// left means a price of 800.
		int price = 5000 - DataManager.instance.dataAI.star;
		Assert.True(price > 0);

		game = Play.Boot(save);
		Assert.Equal(5000 - price, DataManager.instance.dataAI.star);
		Assert.Equal(7, DataManager.instance.dataAI.diamond);
		Assert.Equal(1234, DataManager.instance.dataAI.topScore);
		Assert.Equal(level + 1, CharacterManager.instance.characterList[0].level);
		Assert.Equal(2, DataManager.instance.dataAI.itemAIList[0].Count);
		Assert.Contains("TopScore: \"1,234\"", game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASaveOfAnotherDeviceIsIgnored()
	{
		string save = Play.NewSaveFolder();
		Play.Boot(save);
		DataManager.instance.dataAI.star = 900;
		DataManager.instance.SaveData();
		string file = Path.Combine(save, "gamedb.dat");
		// string.Replace changes every occurrence of this machine's id in gamedb.dat, so the save
		// looks as if it came from another device.
		File.WriteAllText(file, File.ReadAllText(file).Replace(SystemInfo.deviceUniqueIdentifier, "another-device"));

		var game = Play.Boot(save);
		// Stars back at 0 show that the whole save was dropped.
		Assert.Equal(0, DataManager.instance.dataAI.star);
		Assert.Contains("CName: \"" + CharacterConfig.findAttrById(0).name + "\"", game.Show());
		Assert.Empty(Engine.Exceptions);
	}
}
