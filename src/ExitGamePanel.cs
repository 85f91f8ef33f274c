/*
 * Wires the exit dialog's buttons in Start: continue asks UIManager to hide the panel named
 * ExitGamePanel, and exit ends the application. Activation and deactivation are left to PanelBase.
 */
using UnityEngine;

[AddComponentMenu("Baba/UI/Panel/ExitGamePanel")]
/// <summary>
/// 引导游戏退出的窗口(地图设置)
/// </summary>
public class ExitGamePanel : PanelBase
{
    /// <summary>
    /// 继续按钮
    /// </summary>
    UIButton continueBtn;

    /// <summary>
    /// 切换场景按钮
    /// </summary>
    UIButton exitBtn;

    void Start()
    {
        continueBtn = transform.Find("PauseBg/ResureBtn").GetComponent<UIButton>();
        EventDelegate.Add(continueBtn.onClick, continusPlayCallback);

        exitBtn = transform.Find("PauseBg/ExitBtn").GetComponent<UIButton>();
        EventDelegate.Add(exitBtn.onClick, exitPlayCallback);
    }

    private void continusPlayCallback()
    {
        UIManager.getInstance().activePanel("ExitGamePanel", false);
    }

    private void exitPlayCallback()
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }
}
