/*
 * Panel whose only action, backBtnOn, hides itself through UIManager by its own object name.
 */
using UnityEngine;

/// <summary>
/// 提示发状态
/// </summary>
public class NoEnoughMoney : PanelBase {

    private void Start()
    {

    }
    private void Update()
    {

    }

    public void backBtnOn()
    {
        // 打开主城
        UIManager.getInstance().activePanel(this.name, false, false, true);
    }
}
