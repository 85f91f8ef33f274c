/*
 * Fills the shop's scroll grid with one list-item prefab per entry of a chosen category: stars,
 * star diamonds or items. Each fill closes the pet sub-panel, empties the grid and instantiates
 * the entries. It then hands each entry its index so it can fill itself from shop config, and asks
 * the UIGrid to lay out again.
 */
using UnityEngine;

public class MyGrid : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The star category is shown first, and ShopPanel.instance must already exist because the
        // fill calls ClosePetPanel.
        ShopGridfunc1();
	}

    /// <summary>
    /// 星星
    /// </summary>
    public void ShopGridfunc1()
    {
        ShopPanel.instance.ClosePetPanel();
        PanelBase.clearListChildGameObjects(transform);
        GameObject load = Resources.Load("prefab/ui/shop/MySprite") as GameObject;
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(0);
        // The entry count comes from config record 0 of the category, while each entry later reads
        // its own record by index.
        int num = props.Staritem.AllItemCount;

        for (int i = 0; i < num; i++)
        {
            GameObject temp = Instantiate(load) as GameObject;
            // Parenting through transform.parent keeps world scale, so local scale is reset to one
            // right after.
            temp.transform.parent = transform;
            temp.transform.localScale = Vector3.one;
            // Zero-padded names keep the entries in name order, e.g. i = 7 gives Item007.
            temp.name = string.Format("Item{0:000}",i);
            temp.GetComponent<ShopPanelPage1PanelListItem>().SetItem(i);
        }

        // repositionNow makes the grid lay out the new children on its next update.
        GetComponent<UIGrid>().repositionNow = true;
        Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// 星钻
    /// </summary>
    public void ShopGridfunc2()
    {
        ShopPanel.instance.ClosePetPanel();
        PanelBase.clearListChildGameObjects(transform);
        GameObject load = Resources.Load("prefab/ui/shop/MySprite") as GameObject;
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(0);
        int num = props.Starzuanitem.AllItemCount;

        for (int i = 0; i < num; i++)
        {
            GameObject temp = Instantiate(load) as GameObject;
            temp.transform.parent = transform;
            temp.transform.localScale = Vector3.one;
            temp.name = string.Format("Item{0:000}", i);
            temp.GetComponent<ShopPanelPage1PanelListItem>().SetItem2(i);
        }

        GetComponent<UIGrid>().repositionNow = true;
        Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// 道具
    /// </summary>
    public void ShopGridfunc3()
    {
        ShopPanel.instance.ClosePetPanel();
        PanelBase.clearListChildGameObjects(transform);
        GameObject load = Resources.Load("prefab/ui/shop/MySprite") as GameObject;
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(0);
        int num = props.Item.AllItemCount;

        for (int i = 0; i < num; i++)
        {
            GameObject temp = Instantiate(load) as GameObject;
            temp.transform.parent = transform;
            temp.transform.localScale = Vector3.one;
            temp.name = string.Format("Item{0:000}", i);
            temp.GetComponent<ShopPanelPage1PanelListItem>().SetItem3(i);
        }
        GetComponent<UIGrid>().repositionNow = true;

        Resources.UnloadUnusedAssets();
    }
}
