/*
 * Money label that shows the star or diamond total from DataManager depending on its object's
 * name, and can deduct an amount and refresh itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowStarCount : MonoBehaviour
{

    public enum State
    {
        Star,
        diamond,
        RMB
    }
	
    /// <summary>
    /// Holds the last instance to run Awake.
    /// </summary>
    public static ShowStarCount inc;

    
    void Awake()
    {
        inc = this;
        UpdateCount();
    }
    /// <summary>
    /// 更新星星数量
    /// </summary>
    public void UpdateCount()
    {
        // Only objects named MoneyStar and MoneyDiamond update; any other name leaves the label as
        // it is.
        switch (transform.name)
        {
            case "MoneyStar":
                gameObject.GetComponent<UILabel> ().text = DataManager.instance.getDataMoney (DataManager.MoneyType.star).ToString ();
                break;
            case "MoneyDiamond":
                gameObject.GetComponent<UILabel> ().text = DataManager.instance.getDataMoney (DataManager.MoneyType.diamond).ToString ();
                break;
        }
    }

    /// <summary>
    /// 扣除数量
    /// </summary>
    public void StarCountReduce(int num, State type)
    {
        // Deducts by passing a negative amount to upDataMoney, then refreshes only this object's
        // label; RMB falls to default and does nothing.
        switch(type)
        {
            case State.Star:
                DataManager.instance.upDataMoney(DataManager.MoneyType.star, -num);
                Debug.Log("扣掉" + num + "数量的星星");
                UpdateCount();
                break;
            case State.diamond:
                DataManager.instance.upDataMoney(DataManager.MoneyType.diamond, -num);
                Debug.Log("扣掉" + num + "数量的星钻");
                UpdateCount();
                break;
            default:
                break;
        }
    }

}
