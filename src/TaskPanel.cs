using UnityEngine;

public class TaskPanel : PanelBase
{
    UIButton achievementBtn;
    UIButton taskBtn; 
    void Start()
    {
        // 成就按钮
        achievementBtn = transform.Find("UIViewBox/SprListBg/SprBrid/AchieButton").GetComponent<UIButton>();
        EventDelegate.Add(achievementBtn.onClick, onAchievementBtnCallBack);

        // 任务按钮
        taskBtn = transform.Find("UIViewBox/SprListBg/SprBrid/TaskButton").GetComponent<UIButton>();
        EventDelegate.Add(taskBtn.onClick, onTaskBtnCallBack);
    }

    // 成就按钮回调
    void onAchievementBtnCallBack()
    {
        // Skips the call when the panel is already showing. Otherwise the current panel is hidden
        // before the requested one is activated and recorded.
        if(CharacterListPanel.accessName != "AchievementPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false);
            UIManager.getInstance().activePanel("AchievementPanel", true);
            CharacterListPanel.accessName = "AchievementPanel";
        }      
    }

    // 任务按钮回调
    void onTaskBtnCallBack()
    {
        // The name string must match the panel key used by UIManager and accessName exactly,
        // spelling included.
        if(CharacterListPanel.accessName != "TasktPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false);
            UIManager.getInstance().activePanel("TasktPanel", true);
            CharacterListPanel.accessName = "TasktPanel";
        }
    }
}
