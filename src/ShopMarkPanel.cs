using UnityEngine;

public class ShopMarkPanel : PanelBase {
    public static ShopMarkPanel instance;
    private UIButton characterBtn;
    private UIButton diamondBtn;
    private UIButton itemBtn;
    private UIButton petBtn;
    private UIButton starBtn;

    private UIButton assBtn;

    private Transform characterPanel;
    private Transform diamondPanel;
    private Transform itemPanel;
    private Transform petPanel;
    private Transform starPanel;
    private Transform assPanel;

    private string assName = string.Empty;

    private UISprite wutai;

    // 打开预制体开始执行
    private void Awake()
    {
        instance = this;
        characterBtn = transform.Find("ButtonBar/CharacterButton").GetComponent<UIButton>();
        diamondBtn = transform.Find("ButtonBar/DiamondButton").GetComponent<UIButton>();
        itemBtn = transform.Find("ButtonBar/ItemButton").GetComponent<UIButton>();
        petBtn = transform.Find("ButtonBar/PetButton").GetComponent<UIButton>();
        starBtn = transform.Find("ButtonBar/StarButton").GetComponent<UIButton>();
        wutai = transform.Find("Background2/wutai").GetComponent<UISprite>();
        assName = "uiShop_btn_false";
        assBtn = starBtn;

        EventDelegate.Add(characterBtn.onClick, characterBtnOn);
        EventDelegate.Add(diamondBtn.onClick, diamondBtnOn);
        EventDelegate.Add(itemBtn.onClick, itemBtnOn);
        EventDelegate.Add(petBtn.onClick, petBtnOn);
        EventDelegate.Add(starBtn.onClick, starBtnOn);
        characterPanel = transform.Find("ShopPanel_Character").GetComponent<Transform>();
        diamondPanel = transform.Find("ShopPanel_Diamond").GetComponent<Transform>();
        itemPanel = transform.Find("ShopPanel_Item").GetComponent<Transform>();
        petPanel = transform.Find("ShopPanel_Pet").GetComponent<Transform>();
        starPanel = transform.Find("ShopPanel_Star").GetComponent<Transform>();
        assPanel = starPanel;

    }

    public void characterBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        assBtn.normalSprite = assName;
        characterBtn.normalSprite = "uiShop_btn_true";
        assBtn = characterBtn;
        assName = "uiShop_btn_false";

        assPanel.gameObject.SetActive(false);
        characterPanel.gameObject.SetActive(true);
        assPanel = characterPanel;
        wutai.enabled = true;

    }

    public void diamondBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        assBtn.normalSprite = assName;
        diamondBtn.normalSprite = "uiShop_btn_true";
        assBtn = diamondBtn;
        assName = "uiShop_btn_false";

        assPanel.gameObject.SetActive(false);
        diamondPanel.gameObject.SetActive(true);
        assPanel = diamondPanel;
        wutai.enabled = false;
    }

    public void itemBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        assBtn.normalSprite = assName;
        itemBtn.normalSprite = "uiShop_btn_true";
        assBtn = itemBtn;
        assName = "uiShop_btn_false";

        assPanel.gameObject.SetActive(false);
        itemPanel.gameObject.SetActive(true);
        assPanel = itemPanel;
        wutai.enabled = false;
    }
    public void petBtnOn()
    {
        Sound.getInstance().Play("voice_click");
        assBtn.normalSprite = assName;
        petBtn.normalSprite = "uiShop_btn_true";
        assBtn = petBtn;
        assName = "uiShop_btn_false";

        assPanel.gameObject.SetActive(false);
        petPanel.gameObject.SetActive(true);
        assPanel = petPanel;
        wutai.enabled = true;

    }
    public void starBtnOn()
    {
        Sound.getInstance().Play("voice_click");
        assBtn.normalSprite = assName;
        starBtn.normalSprite = "uiShop_btn_true";
        assBtn = starBtn;
        assName = "uiShop_btn_false";

        assPanel.gameObject.SetActive(false);
        starPanel.gameObject.SetActive(true);
        assPanel = starPanel;
        wutai.enabled = false;
    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
        deinitShopMark();
    }
    void deinitShopMark()
    {

    }

    public void close()
    {
        // 打开主城
        UIManager.getInstance().activePanel(this.transform.name, false, false, true);
    }
}
