using UnityEngine;
using System.Collections;

[AddComponentMenu("Baba/UI/Panel/PushListPanel")]
/// <summary>
/// 排行榜面板，记录实时推送信息
/// </summary>
public class PushListPanel : PanelBase {

    public static PushListPanel instance;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

    /// <summary>
    /// 标准UI面板的启用功能
    /// </summary>
    public override void activePanel()
    {
        base.activePanel();
    }

    /// <summary>
    /// 标准UI面板的隐藏功能
    /// </summary>
    public override void deactivePanel()
    {
        base.deactivePanel();
    }

    /// <summary>
    /// 添加一个item，用于直接调用
    /// </summary>
    /// <param name="itemName">item的名字，用于查找</param>
    public void AddItem(string itemName)
    {
        Transform list = transform.Find("List");
        // Adds a component even if the prefab already has one, so GetComponentsInChildren can
        // count the item twice.
        GameObject item = PanelBase.addChildGameObject(list, "prefab/ui/push/PushListPanelItem", itemName);
        PushListPanelItem listItem = item.AddComponent<PushListPanelItem>();
    }
    /// <summary>
    /// 添加一个item，用于协程调用controller->PushListPanelController
    /// </summary>
    /// <param name="itemName">item的名字，用于查找</param>
    /// <param name="posX">item的X坐标，用于排序</param>
    /// <param name="iconName">头像路径+名称</param>
    /// <param name="labelName">Item显示的信息</param>
    ///<param name="buttonName">显示的按钮的名称</param>
    public IEnumerator AddItem(string itemName, float posX, string iconName, string labelName, string buttonName)
    {
        // Waits one frame before building the item.
        yield return 0;

        Transform list = transform.Find("List");
        
        GameObject item = PanelBase.addChildGameObject(list, "prefab/ui/push/PushListPanelItem", itemName);

        PushListPanelItem listItem = item.AddComponent<PushListPanelItem>();

        listItem.SetPushListPanelItem(iconName, labelName, buttonName);

        SortItems(posX);
    }

    /// <summary>
    /// 修改一个item
    /// </summary>
    /// <param name="OldItemName">原来的item的名称，用于查找</param>
    /// <param name="NewItemName">新的item名称，用于修改名称</param>
    /// <param name="iconName">头像路径+名称</param>
    /// <param name="labelName">Item显示的信息</param>
    ///<param name="buttonName">显示的按钮的名称</param>
    public void ModifyItem(string OldItemName, string NewItemName, string iconName, string labelName, string buttonName)
    {
        Transform item = transform.Find("List/" + OldItemName);
        if (!item)
        { return; }
        item.gameObject.name = NewItemName;
        PushListPanelItem listItem = item.GetComponent<PushListPanelItem>();
        listItem.SetPushListPanelItem(iconName, labelName, buttonName);
    }
    /// <summary>
    /// Item排序
    /// </summary>
    /// <param name="width">item间隔宽度</param>
    public void SortItems(float width)
    {
        Transform list = transform.Find("List");
        PushListPanelItem[] arrItems = list.GetComponentsInChildren<PushListPanelItem>();
        float firstItemX;
        if (arrItems.Length % 2 == 0)
        {
            // With 4 items and width 200 the first x is -300; with 3 it is -200.
            firstItemX = (1 - arrItems.Length) * width / 2;
        }
        else
        {
            firstItemX = (1 - arrItems.Length) * width / 2;
        }

        for (int i = 0; i < arrItems.Length; i++)
        {
            arrItems[i].transform.localPosition = new Vector3(firstItemX, 0, 0);
            firstItemX += width;
        }
    }
}
