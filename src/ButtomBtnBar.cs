/*
 * Wires the five bottom-bar buttons, plus a rank button found elsewhere in the scene, to callbacks
 * that switch the visible panel through UIManager. The static CharacterListPanel.accessName holds
 * the name of the panel currently shown. Each switch hides that panel, shows the target, then
 * stores the target's name. The task, pet, achievement and rank callbacks skip the switch when the
 * target is already current; the back callback does not.
 */
using UnityEngine;
/// <summary>
/// 游戏底部菜单
/// </summary>
public class ButtomBtnBar : MonoBehaviour {

    private void Awake()
    {
        UIButton backBtn = transform.Find("SprBarBg/BtnBack").GetComponent<UIButton>();
        EventDelegate.Add(backBtn.onClick, onBackBtnCallBack);
        UIButton mapBtn = transform.Find("SprBarBg/BtnMap").GetComponent<UIButton>();
        EventDelegate.Add(mapBtn.onClick, onMapBtnCallBack);
        UIButton taskBtn = transform.Find("SprBarBg/BtnTask").GetComponent<UIButton>();
        EventDelegate.Add(taskBtn.onClick, onTaskBtnCallBack);
        UIButton achievementBtn = transform.Find("SprBarBg/BtnAchievement").GetComponent<UIButton>();
        EventDelegate.Add(achievementBtn.onClick, onAchievementBtnCallBack);
        UIButton babyBtn = transform.Find("SprBarBg/BtnBaby").GetComponent<UIButton>();
        EventDelegate.Add(babyBtn.onClick, onBabyBtnCallBack);
        // This button is looked up by scene path with GameObject.Find, not under this transform,
        // so it must exist and be active when Awake runs, or GetComponent is called on null.
        UIButton RankBtn = GameObject.Find("MoneyPanel/Sprite/RankButton").GetComponent<UIButton>();
        EventDelegate.Add(RankBtn.onClick, onRankBtnCallBack);
    }

    //点击返回按钮
    private void onBackBtnCallBack()
    {
        // With no current-panel check, pressing back while accessName is already
        // "CharacterListPanel" hides that panel and then shows it again.
        UIManager.getInstance().activePanel(CharacterListPanel.accessName, false, true, true);
        UIManager.getInstance().activePanel("CharacterListPanel", true, true, true);
        CharacterListPanel.accessName = "CharacterListPanel";

    }
    private void onMapBtnCallBack()
    {
        // Only shows "NotYetPanel". It does not hide the current panel or touch accessName, so the
        // recorded current panel is unchanged.
        UIManager.getInstance().activePanel("NotYetPanel", true, true, true);
    }
    //点击任务按钮
    private void onTaskBtnCallBack()
    {
        // The guard keeps a repeat press from hiding and reshowing the same panel.
        if (CharacterListPanel.accessName != "TasktPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false, true, true);
            UIManager.getInstance().activePanel("TasktPanel", true, true, true);
            CharacterListPanel.accessName = "TasktPanel";
        }
    }
    //点击BABY按钮
    private void onBabyBtnCallBack()
    {
        if (CharacterListPanel.accessName != "PetPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false, true, true);
            UIManager.getInstance().activePanel("PetPanel", true, true, true);
            CharacterListPanel.accessName = "PetPanel";
        }
    }
    //点击成就按钮
    private void onAchievementBtnCallBack()
    {
        if (CharacterListPanel.accessName != "AchievementPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false, true, true);
            UIManager.getInstance().activePanel("AchievementPanel", true, true, true);
            CharacterListPanel.accessName = "AchievementPanel";
        }
    }
    private void onRankBtnCallBack()
    {
        if (CharacterListPanel.accessName != "RankListPanel")
        {
            // Unlike the other switches, both calls here pass false as the third argument.
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false, false, true);
            UIManager.getInstance().activePanel("RankListPanel", true, false, true);
            CharacterListPanel.accessName = "RankListPanel";
        }
    }
}
