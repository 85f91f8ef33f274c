/*
 * Shop screen controller reached through the static instance. Tab buttons call select, which
 * refills the shared shop grid through MyGrid or shows the pet sub-panel. It also opens and closes
 * the not-enough-stars popup and the pet sub-panel, creating each prefab once and toggling it
 * afterwards.
 */
using UnityEngine;
using Schemas;

public class ShopPanel : PanelBase
{


    public static ShopPanel instance;

    private GameObject GridLackPanel;   //星星不足面板

    private GameObject OpenPetPanelobj;
    /// <summary>
    /// True until the pet sub-panel prefab has been instantiated once.
    /// </summary>
    private bool OpenOrClose = true;

    void Start()
    {
        UIButton btnBack = transform.Find("BackButton").GetComponent<UIButton>();
        EventDelegate.Add(btnBack.onClick, CharacterListPanel.instance.BackBtnEvent);
    }

    void Awake()
    {
        // Sets the instance and loads shop config, which MyGrid's Start relies on.
        instance = this;
        ShopConfig.loadFromLocal();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }


    /// <summary>
    /// 界面实例化分配
    /// </summary>
    void initPanel()
    {
    }

    public void select(int page)
    {
        // Page 0 is stars, 1 star diamonds, 3 the pet panel and 4 items; page 2 and unknown pages
        // do nothing.
        switch(page)
        {
            case 0:
                transform.Find("Page1/ScrollView/ShopGrid").GetComponent<MyGrid>().ShopGridfunc1();
                break;
            case 1:
                transform.Find("Page1/ScrollView/ShopGrid").GetComponent<MyGrid>().ShopGridfunc2();
                break;
           case 2:
                break;
            case 3:
                OpenPetPanel();
                break;
            case 4:
                transform.Find("Page1/ScrollView/ShopGrid").GetComponent<MyGrid>().ShopGridfunc3();
                break;
        }
    }

    /// <summary>
    /// 星星不足面板
    /// </summary>
    public void OpenGridLackPanle()
    {
        // The GridLack popup is instantiated once and only reactivated afterwards.
        bool open = GridLackPanel == null;
        GameObject lackPanel = GridLackPanel;
        if (open)
        {
            lackPanel = Instantiate(Resources.Load("prefab/ui/shop/GridLack")) as GameObject;
            GridLackPanel = lackPanel;
        }
        else
        {
            lackPanel.SetActive(true);
        }
    }

    public void CloseGridlackPanel()
    {
        // Expects OpenGridLackPanle to have run first; before that the field is null.
        GridLackPanel.SetActive(false);
    }


    public void OpenPetPanel()
    {
        // Empties the shop grid by absolute scene path so the pet panel shows in its place.
        PanelBase.clearListChildGameObjects(GameObject.Find("/UI Login/Camera/Container/ShopPanel/Page1/ScrollView/ShopGrid").transform);

        if (OpenOrClose)
        {
            // The first call creates the pet panel under the shop panel with unit scale; later
            // calls only reactivate it.
            OpenPetPanelobj = Instantiate(Resources.Load("prefab/ui/shop/PetPanel")) as GameObject;
            OpenPetPanelobj.transform.parent = transform;
            OpenPetPanelobj.transform.localScale = Vector3.one;
            OpenPetPanelobj.name = "PetPanel";
            OpenOrClose = false;
        }
        else
        {
            OpenPetPanelobj.SetActive(true);

        }
    }

    public void ClosePetPanel()
    {
        if(OpenPetPanelobj != null)
        {
            OpenPetPanelobj.SetActive(false);
        }
        
    }




}
