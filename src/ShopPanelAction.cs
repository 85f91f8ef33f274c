/*
 * Maps a shop tab button's GameObject name to a page number for ShopPanel.select.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPanelAction : MonoBehaviour {

    void OnClick()
    {
        string btnName = transform.name;
        {
            // The number prefix in each name matches the page passed; any other name does nothing.
            switch(btnName)
            {
                case "0StarButton":
                    ShopPanel.instance.select(0);
                    break;
                case "1StarButton":
                    ShopPanel.instance.select(1);
                    break;
                case "2CharacterButton":
                        ShopPanel.instance.select(2);
                    break;
                case "3PetButton":
                    ShopPanel.instance.select(3);
                    break;
                case "4ToolButton":
                    ShopPanel.instance.select(4);
                    break;
            }
        }
    }
}
