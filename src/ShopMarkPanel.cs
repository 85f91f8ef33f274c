/*
 * Shop window with five tab buttons, each tied to one sub-panel. Awake caches the buttons and
 * panels, takes the star tab and star panel as the current selection, and registers this as the
 * static instance. Each tab handler plays a click sound and restores the previous button's sprite.
 * It then marks the clicked button, hides the previous panel, shows the new one, and sets wutai
 * (enabled for the character and pet tabs, disabled for the others). Awake sets no sprites or
 * active flags, so the starting look is whatever the hierarchy holds.
 */
using UnityEngine;

public class ShopMarkPanel : PanelBase {
    /// <summary>
    /// Set in Awake, so it points to the most recently awakened shop panel.
    /// </summary>
    public static ShopMarkPanel instance;
    private UIButton characterBtn;
    private UIButton diamondBtn;
    private UIButton itemBtn;
    private UIButton petBtn;
    private UIButton starBtn;

    /// <summary>
    /// Together with selectedPanel, this must be non-null before any tab handler runs, because each
    /// handler writes through it first; Awake sets both to the star tab.
    /// </summary>
    private UIButton selectedBtn;

    private Transform characterPanel;
    private Transform diamondPanel;
    private Transform itemPanel;
    private Transform petPanel;
    private Transform starPanel;
    private Transform selectedPanel;

    /// <summary>
    /// Sprite put back on the previously selected button. Awake sets it, and every handler
    /// reassigns the same value.
    /// </summary>
    private string unselectedSprite = string.Empty;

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
        unselectedSprite = "uiShop_btn_false";
        selectedBtn = starBtn;

        EventDelegate.Add(characterBtn.onClick, characterBtnOn);
        EventDelegate.Add(diamondBtn.onClick, diamondBtnOn);
        EventDelegate.Add(itemBtn.onClick, itemBtnOn);
        EventDelegate.Add(petBtn.onClick, petBtnOn);
        EventDelegate.Add(starBtn.onClick, starBtnOn);
        // GetComponent<Transform> on a found Transform returns that same Transform.
        characterPanel = transform.Find("ShopPanel_Character").GetComponent<Transform>();
        diamondPanel = transform.Find("ShopPanel_Diamond").GetComponent<Transform>();
        itemPanel = transform.Find("ShopPanel_Item").GetComponent<Transform>();
        petPanel = transform.Find("ShopPanel_Pet").GetComponent<Transform>();
        starPanel = transform.Find("ShopPanel_Star").GetComponent<Transform>();
        selectedPanel = starPanel;

    }

    public void characterBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        // Order matters. The old button is reset before the new one is marked, so clicking the
        // current tab resets it and then marks it again, and it stays selected.
        selectedBtn.normalSprite = unselectedSprite;
        characterBtn.normalSprite = "uiShop_btn_true";
        selectedBtn = characterBtn;
        unselectedSprite = "uiShop_btn_false";

        // Likewise the old panel is hidden before the new one is shown, so reselecting the current
        // tab leaves its panel active.
        selectedPanel.gameObject.SetActive(false);
        characterPanel.gameObject.SetActive(true);
        selectedPanel = characterPanel;
        wutai.enabled = true;

    }

    public void diamondBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        selectedBtn.normalSprite = unselectedSprite;
        diamondBtn.normalSprite = "uiShop_btn_true";
        selectedBtn = diamondBtn;
        unselectedSprite = "uiShop_btn_false";

        selectedPanel.gameObject.SetActive(false);
        diamondPanel.gameObject.SetActive(true);
        selectedPanel = diamondPanel;
        wutai.enabled = false;
    }

    public void itemBtnOn()
    {
        Sound.getInstance().Play("voice_click");

        selectedBtn.normalSprite = unselectedSprite;
        itemBtn.normalSprite = "uiShop_btn_true";
        selectedBtn = itemBtn;
        unselectedSprite = "uiShop_btn_false";

        selectedPanel.gameObject.SetActive(false);
        itemPanel.gameObject.SetActive(true);
        selectedPanel = itemPanel;
        wutai.enabled = false;
    }
    public void petBtnOn()
    {
        Sound.getInstance().Play("voice_click");
        selectedBtn.normalSprite = unselectedSprite;
        petBtn.normalSprite = "uiShop_btn_true";
        selectedBtn = petBtn;
        unselectedSprite = "uiShop_btn_false";

        selectedPanel.gameObject.SetActive(false);
        petPanel.gameObject.SetActive(true);
        selectedPanel = petPanel;
        wutai.enabled = true;

    }
    public void starBtnOn()
    {
        Sound.getInstance().Play("voice_click");
        selectedBtn.normalSprite = unselectedSprite;
        starBtn.normalSprite = "uiShop_btn_true";
        selectedBtn = starBtn;
        unselectedSprite = "uiShop_btn_false";

        selectedPanel.gameObject.SetActive(false);
        starPanel.gameObject.SetActive(true);
        selectedPanel = starPanel;
        wutai.enabled = false;
    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        // Runs the base deactivation first, then deinitShopMark, which is empty.
        base.deactivePanel();
        deinitShopMark();
    }
    void deinitShopMark()
    {

    }

    /// <summary>
    /// Hides this panel through UIManager, by this object's name.
    /// </summary>
    public void close()
    {
        // 打开主城
        UIManager.getInstance().activePanel(this.transform.name, false, false, true);
    }
}
