/*
 * Builds and runs the achievements tab. A coroutine Start waits half a second, then creates one
 * AchievementItem row per entry in AchieveManager's list and shows the completed and total counts.
 * It also wires the two tab buttons, which swap panels through UIManager and record the panel now
 * shown in CharacterListPanel.accessName. After one more frame it resets the scroll view so the
 * list starts from the top with the new rows in place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementPanel : PanelBase
{
    public static AchievementPanel instance;
    Transform m_tfItemGrid;
    Transform m_tfScrollView;
    UILabel labPerc;
    UILabel labPercAll;
    int achievementCount;

    UIButton achievementBtn;
    UIButton taskBtn;

    /// <summary>
    /// Grid row height derived from the "Scale" reference sprite. It is written inside each item's
    /// load callback.
    /// </summary>
    float scalePersen;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);

        instance = this;
        achievementCount = AchieveManager.instance.achieveList.Count;
        labPerc = this.transform.Find("AchievementContent/LabPerc").GetComponent<UILabel>();
        labPercAll = this.transform.Find("AchievementContent/LabPercAll").GetComponent<UILabel>();
        m_tfScrollView = this.transform.Find("AchievementContent/ScrollView");
        m_tfItemGrid = this.transform.Find("AchievementContent/ScrollView/ScrollGrid");
        createOtherUI();
        updateLabPerc();

        achievementBtn = this.transform.Find("UIViewBox/SprBrid/AchieButton").GetComponent<UIButton>();
        achievementBtn.onClick.Add(new EventDelegate(onAchievementBtnCallBack));
        taskBtn = this.transform.Find("UIViewBox/SprBrid/TaskButton").GetComponent<UIButton>();
        taskBtn.onClick.Add(new EventDelegate(onTaskBtnCallBack));

        // Waiting one frame lets the grid place the new rows before ResetPosition measures the
        // content.
        yield return 0;
        this.transform.Find("AchievementContent/ScrollView").GetComponent<UIScrollView>().ResetPosition();
    }

    void onAchievementBtnCallBack()
    {
        // The guard skips the swap when this tab is already shown; otherwise the current panel
        // would be hidden and then reopened.
        if (CharacterListPanel.accessName != "AchievementPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false);
            UIManager.getInstance().activePanel("AchievementPanel", true);
            CharacterListPanel.accessName = "AchievementPanel";
        }
    }
    void onTaskBtnCallBack()
    {
        // "TasktPanel" must match both the panel's registered name and the value that the
        // achievement button compares against.
        if (CharacterListPanel.accessName != "TasktPanel")
        {
            UIManager.getInstance().activePanel(CharacterListPanel.accessName, false);
            UIManager.getInstance().activePanel("TasktPanel", true);
            CharacterListPanel.accessName = "TasktPanel";
        }
    }
    void updateLabPerc()
    {
        // Shows completed over total. For example, 3 done out of 10 gives labPerc "3" and
        // labPercAll "10".
        labPerc.text = checkAch().ToString();
        labPercAll.text = AchieveManager.instance.achieveList.Count.ToString();
    }

    //检测已经完成的成就的数量
    int checkAch()
    {
        int num = 0;
        // States 1 and 2 both count as completed, because claiming an award does not undo
        // completion. For example, states [0, 1, 2, 0] give 2.
        for (int i = 0; i < achievementCount; i++)
        {
            int tmp = DataManager.instance.dataAI.achieveList[i].state;
            if (tmp == 1 || tmp == 2)
            {
                num++;
            }
        }
        return num;
    }

    //创建成就的item预设
    void createOtherUI()
    {
        for (int i = 0; i < achievementCount; i++)
        {
            createAchievementItem(i);
        }
        UIGrid grid = m_tfItemGrid.GetComponent<UIGrid>();
        // The grid is enabled only after cellHeight is set so that it lays out its children with
        // that spacing.
        grid.cellHeight = scalePersen;
        grid.enabled = true;
    }

    void createAchievementItem(int n_index)
    {
        // "Scale" is a sizing reference. drawingDimensions holds the left, bottom, right and top
        // edges, so |x| + z is the width and |y| + w is the height.
        UISprite scale = this.transform.Find("Scale").GetComponent<UISprite>();
        string str_itemName = "AchievementItem";
        ResourceHelper.Instantiate(str_itemName, "Panel/" + str_itemName, (name, obj) =>
        {

            GameObject go = Instantiate(obj) as GameObject;
            // The index suffix gives every row a distinct name, such as AchievementItem0 and
            // AchievementItem1.
            go.transform.name = str_itemName + n_index;
            go.transform.parent = m_tfItemGrid;
            go.transform.localPosition = go.transform.position;
            go.transform.localScale = go.transform.lossyScale;
            go.GetComponent<UISprite>().SetDimensions(
                (int)(Mathf.Abs(scale.drawingDimensions.x) + scale.drawingDimensions.z),
                (int)(Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w)
                );
            // Row spacing is 80/82 of the reference height. For example, a height of 82 gives 80
            // and a height of 164 gives 160.
            scalePersen = 80 * (Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w) / 82;
            Transform goTow = go.transform.Find("AchievementSprite");
            // The row script goes on the child "AchievementSprite", not on the instantiated root,
            // and receives its index before its Start runs.
            goTow.gameObject.AddComponent<AchievementItem>().achID = n_index;
            // Staggers the slide-in: row 0 takes 1.0 s and row 5 takes 1.5 s, so lower rows arrive
            // later.
            goTow.GetComponent<TweenPosition>().duration = n_index * 0.1f + 1f;

        }, true, false);

    }



}
