/*
 * Click handler for a shop-list buy button. It reads Price and Count from the parent's
 * ShopPanelPage1PanelListItem and acts according to jiemianstate. statep, set by ChangeState,
 * picks the currency only in the daoju case. Money changes go straight through DataManager, and a
 * failed charge opens ShopPanel's lack panel. The first two cases also rewrite the star and
 * diamond labels, found by absolute scene path.
 */
using UnityEngine;

public class StarCountButton : MonoBehaviour
{
    public enum jiemian
    {
        xingxing,
        xingzuan,
        daoju
    }
    public enum State
    {
        Star,
        diamond,
        RMB
    }

    /// <summary>
    /// Starts at xingxing, the first enum member, until jiemianChangeState sets it.
    /// </summary>
    jiemian jiemianstate;

    /// <summary>
    /// Starts at Star; it is read only in the daoju case.
    /// </summary>
    State statep;

    /// <summary>
    /// 材料写法对应枚举
    /// </summary>
    /// <param name="type"></param>
    public void jiemianChangeState(jiemian type)
    {
        jiemianstate = type;
    }
    /// <summary>
    /// 道具写法对应枚举
    /// </summary>
    /// <param name="type"></param>
    public void ChangeState(State type)
    {
        statep = type;
    }


	public StarCountButton()
	{
	}

	void OnClick()
	{
	    // The parent must carry ShopPanelPage1PanelListItem, or these reads fail on null.
	    int it = transform.parent.GetComponent<ShopPanelPage1PanelListItem>().Price;//价格
        int itm = transform.parent.GetComponent<ShopPanelPage1PanelListItem>().Count;//数量
        //测试购买是否可以实施并输出购买状态
	    switch (jiemianstate)
	    {
            case jiemian.xingxing://Star界面
	            // The star credit is gated on the diamond deduction. For Price 20 and Count 200,
	            // diamonds change by -20 and stars by +200.
	            if (DataManager.instance.upDataMoney(DataManager.MoneyType.diamond, -it))
	            {
	                DataManager.instance.upDataMoney(DataManager.MoneyType.star, itm);
                    print("扣费成功,星星增加"+itm);
	            }
	            else
	            {
	                ShopPanel.instance.OpenGridLackPanle();
	            }

	            // Both labels are refreshed whether or not the purchase succeeded. The leading
	            // slash makes GameObject.Find match the full path from the scene root.
	            GameObject.Find("/UI Login/Camera/Container/ShopPanel/ShowStarCount/MoneyStar").GetComponent<UILabel>().text =
	                DataManager.instance.getDataMoney(DataManager.MoneyType.star).ToString();
                GameObject.Find("/UI Login/Camera/Container/ShopPanel/ShowStarzuanCount/MoneyDiamond").GetComponent<UILabel>().text =
                    DataManager.instance.getDataMoney(DataManager.MoneyType.diamond).ToString();
                Debug.Log("扣掉" + it + "数量的星钻");
	            break;
            case jiemian.xingzuan://星钻界面
	            // Deducts Price diamonds; the returned result does not change what follows, and
	            // both labels are then refreshed.
	            DataManager.instance.upDataMoney(DataManager.MoneyType.diamond, -it);
                GameObject.Find("/UI Login/Camera/Container/ShopPanel/ShowStarzuanCount/MoneyDiamond").GetComponent<UILabel>().text = 
                    DataManager.instance.getDataMoney(DataManager.MoneyType.diamond).ToString();
				GameObject.Find("/UI Login/Camera/Container/ShopPanel/ShowStarCount/MoneyStar").GetComponent<UILabel>().text = DataManager.instance.getDataMoney(DataManager.MoneyType.star).ToString();

	            Debug.Log("扣掉" + it + "人民币");
	            
	            break;
            case jiemian.daoju://道具界面
	           // statep picks the currency. On success one unit is added through upDataToolAoto;
	           // on failure the lack panel opens.
	           if(statep==State.Star)
	               {
                       if (DataManager.instance.upDataMoney(DataManager.MoneyType.star, -it))
                       {
                           DataManager.instance.upDataToolAoto(it, 1);
                           print(string.Format("道具ID为：{0}，的道具增加：{1}，个", it, 1));
                           
                       }
                       else
                       {
                           ShopPanel.instance.OpenGridLackPanle();
                       }
	               }
                else if (statep == State.diamond)
	               {
                       if (DataManager.instance.upDataMoney(DataManager.MoneyType.diamond, -it))
                       {
                           DataManager.instance.upDataToolAoto(it, 1);
                           print(string.Format("道具ID为：{0}，的道具增加：{1}，个", it, 1));
                           
                       }
                       else
                       {
                           ShopPanel.instance.OpenGridLackPanle();
                       }
	               }
                else if (statep == State.RMB)
                {
                    if (DataManager.instance.upDataMoney(DataManager.MoneyType.RMB, -it))
                    {
                        DataManager.instance.upDataToolAoto(it, 1);
                        print(string.Format("道具ID为：{0}，的道具增加：{1}，个", it, 1));

                    }
                    else
                    {
                        ShopPanel.instance.OpenGridLackPanle();
                    }
                }

	            break;
			default:
			break;
	    }



	}
}
