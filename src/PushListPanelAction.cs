/*
 * Responds to clicks by reading the UISprite on the clicked object and branching on its name.
 */
using UnityEngine;

[AddComponentMenu("Baba/UI/Panel/PushListPanelAction")]
/// <summary>
/// 排行主面板按钮响应类
/// </summary>
public class PushListPanelAction : MonoBehaviour 
{
    void OnClick()
    {
        // A UISprite on the same object is required; its name is the game object's name.
        UISprite button =  GetComponent<UISprite>();
        switch (button.name)
        {
            case "":
                {
                    break;
                }

            default:
                {
                    break;
                }
        }
    }
}
