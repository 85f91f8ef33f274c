/*
 * Handles clicks by the name of the object it sits on. The revive button sets Game back to
 * running, clears the over flag and reloads MainScene. The back button swaps PlayerDeathPanel for
 * InThePausePanel.
 */
using UnityEngine;

[AddComponentMenu("Baba/UI/Panel/PlayerDeathPanelAction")]
/// <summary>
/// 玩家死亡按钮响应类
/// </summary>
public class PlayerDeathPanelAction : MonoBehaviour
{
    void OnClick()
    {
        // Object names must match these strings exactly; any other name is only logged.
        switch(gameObject.name)
        {
            case "BackPausePanelButton":    //返回暂停按钮
                {
                    BackPaucePanelButtonAction();
                    break;
                }
            case "ResurgenceButton":        //复活按钮
                {
                    ResurgenceButtonAction();
                    break;
                }
            default:
                Debug.Log(gameObject.name);
                break;
        }
    }

    private void ResurgenceButtonAction()
    {
        Game.GetInstance().moveSpeedState.isOver_b = false;

        Game.GetInstance().runState = RunState.Run;

        Application.LoadLevel("MainScene");
    }
    private void BackPaucePanelButtonAction()
    {
        UIManager.getInstance().activePanel("PlayerDeathPanel", false);
        UIManager.getInstance().activePanel("InThePausePanel", true);
    }
}
