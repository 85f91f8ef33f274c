/*
 * Checks the shop panel. Its tab buttons swap pages, each mall list gets one sprite per entry, and
 * the money panel buttons open it on the diamond or star tab. Purchases must change diamonds,
 * stars and tools by the amounts given in MallManager. Prices and amounts are read from the mall
 * data, not fixed, so the tests follow whatever that data holds. Active treats a page as shown
 * when GameDriver.FindObject returns an object for its path.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string Shop = "ShopMarkPanel/";
	/// <summary>
	/// Buy button of the first star pack, at index 0 of mallStarList.
	/// </summary>
	const string StarBuy = Shop + "ShopPanel_Star/StarList/ShopStarSprite0/ShopItem/BuyButton";

	static GameDriver OpenShop(int diamonds, string save = null)
	{
		// save is passed straight to Play.Boot. The item test passes a folder so it can boot that
		// folder again and check what was saved.
		var game = Play.Boot(save);
		// Set after Boot, so the loaded save does not replace it.
		DataManager.instance.dataAI.diamond = diamonds;
		game.Click("CharacterListPanel/BottomMenu/ShopButton");
		game.Wait(0.5f);
		return game;
	}

	static bool Active(string path)
	{
		return GameDriver.FindObject(path) != null;
	}

	[Fact]
	public void TheShopButtonOpensTheShopWhoseTabsSwapPagesWithOneSpritePerMallEntry()
	{
		var game = OpenShop(0);
		var mall = MallManager.instance;
		string screen = game.Show();
		Assert.Contains("[ShopMarkPanel]", screen);
		// The last index, Length - 1, must be shown with its mall name and index Length must be
		// absent, e.g. 4 packs give sprites 0 to 3 and no sprite 4.
		Assert.Contains("ShopStarSprite" + (mall.mallStarList.Length - 1) + "/ShopItem/ItemLabel: \"" + mall.mallStarList[mall.mallStarList.Length - 1].name + "\"", screen);
		Assert.DoesNotContain("ShopStarSprite" + mall.mallStarList.Length, screen);

		game.Click(Shop + "ButtonBar/DiamondButton");
		game.Wait(0.5f);
		screen = game.Show();
		Assert.Contains("ShopDiamondSprite" + (mall.mallDiamondList.Length - 1) + "/", screen);
		Assert.DoesNotContain("ShopDiamondSprite" + mall.mallDiamondList.Length, screen);
		Assert.DoesNotContain("ShopPanel_Star", screen);
		// The selected tab uses the uiShop_btn_true sprite and the others use uiShop_btn_false.
		Assert.Contains("ButtonBar/DiamondButton: sprite=uiShop_btn_true", screen);
		Assert.Contains("ButtonBar/StarButton: sprite=uiShop_btn_false", screen);

		game.Click(Shop + "ButtonBar/ItemButton");
		game.Wait(0.5f);
		screen = game.Show();
		Assert.Contains("ShopItemSprite" + (mall.mallItemList.Length - 1) + "/ShopItem/ItemLabel: \"" + mall.mallItemList[mall.mallItemList.Length - 1].name + "\"", screen);
		Assert.DoesNotContain("ShopPanel_Diamond", screen);

		game.Click(Shop + "ButtonBar/CharacterButton");
		// These tabs are checked with no wait, so the page must swap within the click itself.
		Assert.True(Active(Shop + "ShopPanel_Character"));
		Assert.False(Active(Shop + "ShopPanel_Item"));
		game.Click(Shop + "ButtonBar/PetButton");
		Assert.True(Active(Shop + "ShopPanel_Pet"));
		Assert.False(Active(Shop + "ShopPanel_Character"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MoneyPanelButtonsOpenTheShopOnTheDiamondOrStarTabAndBackReturns()
	{
		var game = Play.Boot();
		// Button2 of the top-left money panel opens the shop on the diamond page and closes the
		// characters screen.
		game.Click("CharacterListPanel/MoneyPanel/TopLeftSprite2/Button2");
		Assert.True(Active(Shop + "ShopPanel_Diamond"));
		Assert.False(Active(Shop + "ShopPanel_Star"));
		Assert.DoesNotContain("[CharacterListPanel]", game.Show());

		game.Click(Shop + "MoneyPanel/TopLeftSprite1/Button1");
		Assert.True(Active(Shop + "ShopPanel_Star"));
		Assert.False(Active(Shop + "ShopPanel_Diamond"));

		game.Click(Shop + "MoneyPanel/Btn_Back");
		game.Wait(0.1f);
		string screen = game.Show();
		Assert.Contains("[CharacterListPanel]", screen);
		Assert.DoesNotContain("[ShopMarkPanel]", screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BuyingStarsSpendsDiamonds()
	{
		var game = OpenShop(30);
		var pack = MallManager.instance.mallStarList[0];
		game.Click(StarBuy);
		// With 30 diamonds and a pack price of 5 the balance becomes 25, and stars go from 0 to
		// the pack's num.
		Assert.Equal(30 - pack.price, DataManager.instance.dataAI.diamond);
		Assert.Equal(pack.num, DataManager.instance.dataAI.star);
		Assert.Contains("MoneyPanel/TopLeftSprite1/MoneyStar: \"" + pack.num.ToString("n0") + "\"", game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BuyingAnItemSpendsDiamondsAndAddsTheTool()
	{
		string save = Play.NewSaveFolder();
		var game = OpenShop(30, save);
		game.Click(Shop + "ButtonBar/ItemButton");
		game.Wait(0.5f);
		// Entry 1 is bought, and entry 0's tool must stay at 0, so only the clicked item is
		// credited.
		var item = MallManager.instance.mallItemList[1];
		game.Click(Shop + "ShopPanel_Item/ItemList/ShopItemSprite1/ShopItem/BuyButton");
		Assert.Equal(30 - item.price, DataManager.instance.dataAI.diamond);
		Assert.Equal(item.num, DataManager.instance.getDataToolAoto(item.id));
		Assert.Equal(0, DataManager.instance.getDataToolAoto(MallManager.instance.mallItemList[0].id));
		Assert.Empty(Engine.Exceptions);
		// Booting the same folder again proves that the tool count was written to the save.
		Play.Boot(save);
		Assert.Equal(item.num, DataManager.instance.getDataToolAoto(item.id));
	}

	[Fact]
	public void ADiamondPackGoesToBillingWhichAnswersUnpaid()
	{
		var game = OpenShop(3);
		// The billing info is set before the pack is bought. The purchase is answered as unpaid,
		// so diamonds stay at 3 and stars at 0.
		Play.Pay("SetImsiInfo", "中国移动");
		game.Click(Shop + "ButtonBar/DiamondButton");
		game.Wait(0.5f);
		game.Click(Shop + "ShopPanel_Diamond/DiamondList/ShopDiamondSprite1/ShopItem/BuyButton");
		game.Wait(0.5f);
		Assert.Equal(3, DataManager.instance.dataAI.diamond);
		Assert.Equal(0, DataManager.instance.dataAI.star);
		Assert.Contains("MoneyDiamond: \"3\"", game.Show());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TooFewDiamondsOpensNoEnoughDiamondAndSpendsNothing()
	{
		// One diamond short of the first star pack, e.g. a price of 5 leaves 4 diamonds.
		var game = OpenShop(MallManager.instance.mallStarList[0].price - 1);
		game.Click(StarBuy);
		Assert.Equal(MallManager.instance.mallStarList[0].price - 1, DataManager.instance.dataAI.diamond);
		Assert.Equal(0, DataManager.instance.dataAI.star);
		Assert.Contains("[NoEnoughDiamond]", game.Show());

		// The back button closes the NoEnoughDiamond panel again.
		game.Click("NoEnoughDiamond/Bg/BackBtn");
		game.Wait(0.1f);
		Assert.DoesNotContain("[NoEnoughDiamond]", game.Show());
		Assert.Empty(Engine.Exceptions);
	}
}
