/*
 * Fills one shop page's grid with entries. Start waits 0.3s and finds the "Scale" sprite. It then
 * picks the grid child, item count and prefab name from this object's name, requests one entry per
 * index, sets the grid cell height, enables the grid, and resets the scroll view one frame later.
 * Each entry is built in a ResourceHelper.Instantiate callback: cloned, named prefab plus index,
 * parented to the grid, sized from Scale, given its page's shop component with itemID set to the
 * index, and started on a slide-in tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopPanel_Page : MonoBehaviour
{
    /// <summary>
    /// Every created entry is kept here in creation order.
    /// </summary>
    private List<GameObject> list = new List<GameObject>();
    private Transform m_tfItemGrid;
    private int itemCount;
    private string str_itemName;
    private UISprite scale;
    private float scalePersen;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.3f);

        scale = GameObject.Find("Scale").GetComponent<UISprite>();
        // Any other name, such as "ShopPanel_Character", leaves itemCount at 0, so no entries are
        // requested.
        switch (this.name)
        {
            case "ShopPanel_Star":
                m_tfItemGrid = transform.Find("StarList").GetComponent<Transform>();
                itemCount = MallManager.instance.mallStarList.Length;
                str_itemName = "ShopStarSprite";
                break;
            case "ShopPanel_Diamond":
                m_tfItemGrid = transform.Find("DiamondList").GetComponent<Transform>();
                itemCount = MallManager.instance.mallDiamondList.Length;
                str_itemName = "ShopDiamondSprite";
                break;
            case "ShopPanel_Item":
                m_tfItemGrid = transform.Find("ItemList").GetComponent<Transform>();
                itemCount = MallManager.instance.mallItemList.Length;
                str_itemName = "ShopItemSprite";
                break;
        }

        for (int i = 0; i < itemCount; i++)
        {
            createShopItemSprite(i);
        }

        // cellHeight takes whatever scalePersen holds at this point; it is written only inside the
        // load callback.
        m_tfItemGrid.GetComponent<UIGrid>().cellHeight = scalePersen;
        m_tfItemGrid.GetComponent<UIGrid>().enabled = true;

        StartCoroutine("onFirstStart");
    }

    /// <summary>
    /// Waits one frame before resetting the scroll position, so the reset runs after this frame's
    /// updates.
    /// </summary>
    IEnumerator onFirstStart()
    {
        yield return 0;

        transform.GetComponent<UIScrollView>().ResetPosition();

        StopCoroutine("onFirstStart");
    }

    void createShopItemSprite(int n_index)
    {
        ResourceHelper.Instantiate(str_itemName, "Panel/" + str_itemName, (string name, Object obj) =>
            {
                GameObject go_ItemSprite = Instantiate(obj as GameObject) as GameObject;
                // ShopDiamondSprite relies on this name to choose its payment handler; index 3
                // gives "ShopDiamondSprite3".
                go_ItemSprite.name = str_itemName + n_index;
                go_ItemSprite.transform.parent = m_tfItemGrid;
                // Sets the local scale to the world scale read after parenting.
                go_ItemSprite.transform.localScale = go_ItemSprite.transform.lossyScale;

                //Scale sprite and Grid
                go_ItemSprite.GetComponent<UISprite>().SetDimensions((int)(Mathf.Abs(scale.drawingDimensions.x) + scale.drawingDimensions.z), (int)(Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w));
                // Cell height is 76/82 of Scale's drawn height (|y| + w). For y = -82 and w = 82,
                // the height is 164, so scalePersen = 76 * 164 / 82 = 152.
                scalePersen = 76f * (Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w) / 82f;

                switch (this.name)
                {
                    case "ShopPanel_Star":
                        go_ItemSprite.AddComponent<ShopStarSprite>().itemID = n_index;
                        break;
                    case "ShopPanel_Diamond":
                        go_ItemSprite.AddComponent<ShopDiamondSprite>().itemID = n_index;
                        break;
                    case "ShopPanel_Item":
                        go_ItemSprite.AddComponent<ShopItemSprite>().itemID = n_index;
                        break;
                    default:
                        break;
                }

                list.Add(go_ItemSprite);
                setAnimation(go_ItemSprite, n_index);
            }, true, false);
    }

    void setAnimation(GameObject go_item, int itemID)
    {
        TweenPosition tp = go_item.transform.Find("ShopItem").GetComponent<TweenPosition>();
        // Duration grows by 0.1s per index: index 0 takes 1s and index 4 takes 1.4s, so later
        // entries finish sliding in later.
        tp.duration = itemID * 0.1f + 1f;
        tp.ResetToBeginning();
        tp.PlayForward();
    }
}
