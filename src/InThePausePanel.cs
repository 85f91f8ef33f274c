/*
 * Hooks the pause panel's continue and menu buttons straight to handlers on PlayerControl.Pc in
 * Start, so that object must exist before this panel starts.
 */
using UnityEngine;

[AddComponentMenu("Baba/UI/Panel/InThePausePanel")]
/// <summary>
/// 暂停面板,负责跟玩家交互
/// </summary>
public class InThePausePanel : PanelBase
{
    /// <summary>
    /// 继续玩
    /// </summary>
    UIButton continueBtn;

    /// <summary>
    /// 回大厅菜单
    /// </summary>
    UIButton menuBtn;
    


	// Use this for initialization
	void Start () 
	{
		continueBtn = transform.Find("PauseBg/ContinueBtn").GetComponent<UIButton>();
        // The handler is bound to whatever object PlayerControl.Pc holds at this moment.
        EventDelegate.Add(continueBtn.onClick, PlayerControl.Pc.ContinueEvent);

        menuBtn = transform.Find("PauseBg/MenuBtn").GetComponent<UIButton>();
        EventDelegate.Add(menuBtn.onClick, PlayerControl.Pc.MenuEvent);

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
