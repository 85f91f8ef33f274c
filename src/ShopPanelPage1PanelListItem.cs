/*
 * Fills one shop entry from a shop config record. SetItem, SetItem2 and SetItem3 each read the
 * star, star-diamond or item part of record index and write the icon, name, price and a text line
 * to the named children. Each then switches the price button's mode and keeps the price and count
 * in public fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPanelPage1PanelListItem : MonoBehaviour
{

        /// <summary>
        /// Price and Count copy the record's values for whatever later reads this entry.
        /// </summary>
        public int Price;
        public int Count;

        public void SetItem (int index)
        {
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(index);
        transform.Find("PriceButton/PriceIcon").GetComponent<UISprite>().spriteName = props.Staritem.ButtonIcon;
        transform.Find("Icon").GetComponent<UISprite>().spriteName = props.Staritem.Icon;
        transform.Find("Name").GetComponent<UILabel>().text = props.Staritem.Name;
        transform.Find("PriceButton/Price").GetComponent<UILabel>().text = props.Staritem.Price.ToString();
        transform.Find("Count").GetComponent<UILabel>().text = props.Staritem.count.ToString();
        transform.Find("PriceButton").GetComponent<StarCountButton>().jiemianChangeState(StarCountButton.jiemian.xingxing);
        Price = props.Staritem.Price;
        Count = props.Staritem.count;

    }

    public void SetItem2 (int index)
    {
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(index);
        transform.Find("PriceButton/PriceIcon").GetComponent<UISprite>().spriteName = props.Starzuanitem.ButtonIcon;
        transform.Find("Icon").GetComponent<UISprite>().spriteName = props.Starzuanitem.Icon;
        transform.Find("Name").GetComponent<UILabel>().text = props.Starzuanitem.Name;
        transform.Find("PriceButton/Price").GetComponent<UILabel>().text = props.Starzuanitem.Price.ToString();
        // Star-diamond entries show the PriceState string in the Count label instead of a number.
        transform.Find("Count").GetComponent<UILabel>().text = props.Starzuanitem.PriceState;
        // jiemianChangeState selects the price button's category mode: xingxing, xingzuan or daoju
        // for the three setters.
        transform.Find("PriceButton").GetComponent<StarCountButton>().jiemianChangeState(StarCountButton.jiemian.xingzuan);
        Price = props.Starzuanitem.Price;
        Count = props.Starzuanitem.count;
    }

    public void SetItem3 (int index)
    {
        Schemas.ShopConfigProps props = ShopConfig.findAttrById(index);
        transform.Find("PriceButton/PriceIcon").GetComponent<UISprite>().spriteName = props.Item.ButtonIcon;
        transform.Find("Icon").GetComponent<UISprite>().spriteName = props.Item.Icon;
        transform.Find("Name").GetComponent<UILabel>().text = props.Item.Name;
        transform.Find("PriceButton/Price").GetComponent<UILabel>().text = props.Item.Price.ToString();
        // Item entries show the intro text in the Count label.
        transform.Find("Count").GetComponent<UILabel>().text = props.Item.intro;
        transform.Find("PriceButton").GetComponent<StarCountButton>().jiemianChangeState(StarCountButton.jiemian.daoju);
        // Item prices can be in different currencies: PriceState "start" maps to Star, and
        // "diamond" and "RMB" to their own states; any other string leaves the button's state
        // unchanged.
        switch(props.Item.PriceState)
        {
            case "start":
                transform.Find("PriceButton").GetComponent<StarCountButton>().ChangeState(StarCountButton.State.Star);
                break;
            case "diamond":
                transform.Find("PriceButton").GetComponent<StarCountButton>().ChangeState(StarCountButton.State.diamond);
                break;
            case "RMB":
                transform.Find("PriceButton").GetComponent<StarCountButton>().ChangeState(StarCountButton.State.RMB);
                break;
            default:
                break;
        }
        Price = props.Item.Price;
        Count = props.Item.count;
    }
}
