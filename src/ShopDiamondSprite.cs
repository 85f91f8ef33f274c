/*
 * One entry in the diamond shop. Start caches the child widgets and reads entry itemID from
 * MallManager's diamond list. It then shows that entry's icon, name, description and price, and
 * binds the buy button to an SDK pay method picked by the object's name. AddDiamondAndStar credits
 * the entry's diamonds and gift stars and refreshes the money labels; SetPayCallBack registers it
 * with the SDK.
 */
using UnityEngine;

public class ShopDiamondSprite : MonoBehaviour {

    /// <summary>
    /// Index into itemArr. ShopPanel_Page sets it to the creation index right after AddComponent,
    /// so it is in place before Start reads it.
    /// </summary>
    public int itemID;//服装项目里的排列序号

    private UISprite itemIco;
    private UISprite moneyIco;
    private UILabel buyLabel;
    private UILabel itemLabel;
    private UILabel itemDep;
    private UIButton buyBtn;
    private Schemas.MallConfigMallAttrDiamond[] itemArr;


	// Use this for initialization
	void Start ()
    {
        itemIco = transform.Find("ShopItem/ItemIco").GetComponent<UISprite>();
        itemLabel = transform.Find("ShopItem/ItemLabel").GetComponent<UILabel>();
        itemDep = transform.Find("ShopItem/ItemDep").GetComponent<UILabel>();
        moneyIco = transform.Find("ShopItem/BuyButton/MoneyIco").GetComponent<UISprite>();
        buyLabel = transform.Find("ShopItem/BuyButton/BuyLabel").GetComponent<UILabel>();
        buyBtn = transform.Find("ShopItem/BuyButton").GetComponent<UIButton>();
        itemArr = MallManager.instance.mallDiamondList;

        updateMsg();

        InitPayEventHandle();
	}

    private void InitPayEventHandle()
    {
        // ShopPanel_Page names each entry "ShopDiamondSprite" plus its index, so index 2 becomes
        // "ShopDiamondSprite2" and binds Pay5_60. A name outside the six cases binds no handler.
        switch (this.gameObject.name)
        {
            case "ShopDiamondSprite0":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay2_20);
                break;
            case "ShopDiamondSprite1":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay2_15_3000);
                break;
            case "ShopDiamondSprite2":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay5_60);
                break;
            case "ShopDiamondSprite3":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay5_50_6000);
                break;
            case "ShopDiamondSprite4":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay10_140);
                break;
            case "ShopDiamondSprite5":
                EventDelegate.Add(buyBtn.onClick, SDK.Instance.Pay30_600);
                break;
        }
    }

    private void SetPayCallBack()
    {
        // When the SDK singleton is missing, no callback is registered.
        if (SDK.Instance == null)
        {
            return;
        }
        SDK.Instance.SetPayCallBack(AddDiamondAndStar);
    }

    private void AddDiamondAndStar()
    {
        // The credit is read from itemArr at itemID when the callback fires; for example, an entry
        // with num 3000 adds 3000 diamonds.
        DataManager.instance.dataAI.diamond += itemArr[itemID].num;
        DataManager.instance.dataAI.star += itemArr[itemID].GiftStarNum;
        // The player data is updated even when MoneyPanel is absent; only the label refresh is
        // skipped.
        if (MoneyPanel.instance != null)
        {
            MoneyPanel.instance.ShowDiamondLabel();
            MoneyPanel.instance.ShowStarLabel();
        }
    }

    void updateMsg()
    {
        itemIco.spriteName = itemArr[itemID].ico;
        itemLabel.text = itemArr[itemID].name;
        itemDep.text = itemArr[itemID].effect;
        // "n0" gives group separators and no decimals, so 3000 shows as "3,000" under a culture
        // that uses commas.
        buyLabel.text = string.Format(itemArr[itemID].price.ToString("n0"));
        moneyIco.spriteName = "icoRMB";
    }

    void buyBtnEvent()
    {
        // Passes the price negated with the RMB money type and this object's name.
        MoneyPanel.instance.updateUIMoney(DataManager.MoneyType.RMB, -1 * itemArr[itemID].price, gameObject.name);
    }
}
