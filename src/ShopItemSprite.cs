/*
 * Item-shop entry. Its Start does the same widget setup as the other entries, but reads
 * mallItemList and shows a diamond icon. Its buy button charges diamonds through MoneyPanel. Only
 * on success does it add the entry's quantity of its tool id to the player data and save.
 */
using UnityEngine;

public class ShopItemSprite : MonoBehaviour {

    public int itemID;//服装项目里的排列序号

    private UISprite itemIco;
    private UISprite moneyIco;
    private UILabel buyLabel;
    private UILabel itemLabel;
    private UILabel itemDep;
    private UIButton buyBtn;
    private Schemas.MallConfigMallAttrItem[] itemArr;


	// Use this for initialization
	void Start ()
    {
        itemIco = transform.Find("ShopItem/ItemIco").GetComponent<UISprite>();
        itemLabel = transform.Find("ShopItem/ItemLabel").GetComponent<UILabel>();
        itemDep = transform.Find("ShopItem/ItemDep").GetComponent<UILabel>();
        moneyIco = transform.Find("ShopItem/BuyButton/MoneyIco").GetComponent<UISprite>();
        buyLabel = transform.Find("ShopItem/BuyButton/BuyLabel").GetComponent<UILabel>();
        buyBtn = transform.Find("ShopItem/BuyButton").GetComponent<UIButton>();
        itemArr = MallManager.instance.mallItemList;

        updateMsg();

        EventDelegate.Add(buyBtn.onClick, buyBtnEvent);
	}

    void updateMsg()
    {
        itemIco.spriteName = itemArr[itemID].ico;
        itemLabel.text = itemArr[itemID].name;
        itemDep.text = itemArr[itemID].effect;
        buyLabel.text = string.Format(itemArr[itemID].price.ToString("n0"));
        moneyIco.spriteName = "icoDiamond";
    }

    void buyBtnEvent()
    {
        // The bool from updateUIMoney gates the grant, so a failed charge adds nothing. A price of
        // 50 is passed as -50.
        if (MoneyPanel.instance.updateUIMoney(DataManager.MoneyType.diamond, -1 * itemArr[itemID].price, string.Empty))
        {
            DataManager.instance.upDataToolAoto(itemArr[itemID].id, itemArr[itemID].num);
            // Saves right after the grant, so the purchase is written to storage.
            DataManager.instance.SaveData();
        }
    }
}
