/*
 * Runs the death screen. Start wires revive to PlayerControl.Pc and menu to ClearPagePanel, then
 * fills the revive-cost and record-gap labels. ClearPagePanel folds the run's distance, stars and
 * score into DataManager's data and refreshes the money panel. On a new best it requests a rank,
 * then updates achievements and quests, saves, and swaps this panel for ClearPagePanel.
 * UpdateScore is a coroutine that fetches a URL and stores the parsed JSON reply with a success
 * flag.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Baba/UI/Panel/PlayerDeathPanel")]
/// <summary>
/// 玩家死亡UI面板，
/// </summary>
public class PlayerDeathPanel : PanelBase
{
    /// <summary>
    /// Set in Awake and nulled in deactivePanel, so other code must check it before use.
    /// </summary>
    public static PlayerDeathPanel Instance;

    UIButton resureBtn;

    UIButton menuBtn;

    UILabel fromNewRecord;

    UILabel resureCost;

    /// <summary>
    /// json 字符串
    /// </summary>
    private LitJson.JsonData JsonScoreObj = null;

    /// <summary>
    /// 发送数据到服务器是否连接成功
    /// </summary>
    public bool isUpdataScoreConnect = false;

    /// <summary>
    /// Endpoint for score uploads made by UpdateScore.
    /// </summary>
    // The rank server; the setting RANK_SERVER_URL points it elsewhere.
    private string _url = System.Environment.GetEnvironmentVariable("RANK_SERVER_URL") ?? "http://203.0.113.10:80/Home/Index";
    
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        resureBtn = transform.Find("PauseBg/ResureBtn").GetComponent<UIButton>();
        EventDelegate.Add(resureBtn.onClick, PlayerControl.Pc.ResurePlayerEvent);

        menuBtn = transform.Find("PauseBg/MenuBtn").GetComponent<UIButton>();
        EventDelegate.Add(menuBtn.onClick, ClearPagePanel);

        fromNewRecord = transform.Find("PauseBg/FromNewRecordLabel").GetComponent<UILabel>();

        resureCost = transform.Find("PauseBg/ResureBtn/Label").GetComponent<UILabel>();


        // The cost is read once here; later changes to Cost are not shown.
        resureCost.text = Game.GetInstance().Cost.ToString();

        SetFromNewRecordLabel(0);

    }

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();

        Instance = null;
    }


    private IEnumerator UpdateScore(string url)
    {
        WWW www = new WWW(url);
        // Yielding the WWW waits until the request completes; a non-null error marks failure, and
        // only a successful reply is parsed.
        yield return www;
       
        if (www.error != null)
        {
            isUpdataScoreConnect = false;

            Debug.Log("提交数据获取排名信息失败:" + www.error);
        }
        else
        {
            isUpdataScoreConnect = true;
            
            Debug.Log("提交数据获取排名信息成功:" + www.text);

            JsonScoreObj = LitJson.JsonMapper.ToObject(www.text);
            
        }
    }

    private void ClearPagePanel()
    {
        //记录数据
        DataManager.instance.dataAI.SceneID = ConfigGenetic.GetInstance().GetScene(SceneControl.Instance.CurSceneName).ID;

		Sound.getInstance().Play("voice_click",1,false,true);
		
		Music.GetInstance().Stop(Music.MusicType.Boss);
		
		Music.GetInstance().Stop(Music.MusicType.Bossrun);

        //玩家数据
        DataManager.instance.dataAI.all_dist += (int)Game.GetInstance().MoveDistance;        //累计距离
        // Distance and stars add to the saved totals while score overwrites the last value; each
        // is truncated to int.
        DataManager.instance.dataAI.star += (int)Game.GetInstance().CurrantStar;             //拥有星星      
        DataManager.instance.dataAI.score = (int)Game.GetInstance().CurrantScore;            //当前分数

		//界面更新
        if (MoneyPanel.instance)
        {
            // The refresh is skipped when no MoneyPanel instance exists.
            MoneyPanel.instance.ShowStarLabel();
            MoneyPanel.instance.ShowDiamondLabel();
        }

		//向服务器提交分数并且获取排名
		if(DataManager.instance.dataAI.topScore<(int)Game.GetInstance().CurrantScore)
        {
            // Only a strictly higher score updates topScore and requests a rank; a tie or lower
            // score sends nothing.
            DataManager.instance.dataAI.topScore = (int)Game.GetInstance().CurrantScore;
            HttpData.GetInstance().GetHttpPlayerRank();
		}

        //任务成就更新
        AchieveManager.instance.OnAchieveDistanceUpdate();//成就-当前距离
        AchieveManager.instance.OnAchieveStarUpdate();//成就-当前星星
        AchieveManager.instance.OnAchieveNEbumpUpdate();//成就-当前留念次数
        AchieveManager.instance.OnAchieveGetItemUpdate();//成就-获取道具次数
        AchieveManager.instance.OnAchieveAllItemUpdate();//成就-获取所有道具次数
        AchieveManager.instance.OnAchieveRunNumUpdate();//成就-参与游戏总次数
        AchieveManager.instance.OnAchieveResurrectionUpdate();//成就-复活次数
        AchieveManager.instance.OnAchieveUseItemUpdate();//成就-使用道具次数
        AchieveManager.instance.OnAchieveWinbossUpdate();//成就-击败boss次数

        QuestManager.instance.OnQuestDistanceUpdate();//任务-跑酷距离
        QuestManager.instance.OnQuestStarUpdate();//任务-跑酷星星
        QuestManager.instance.OnQuestNEbumpUpdate();//任务-留念
        QuestManager.instance.OnQuestGetItemUpdate();//任务-捡道具
        QuestManager.instance.OnQuestResurrectionUpdate();//任务-花钻石复活
        QuestManager.instance.OnQuestWinbossUpdate();//任务-赢得BOSS

        SceneControl.Instance.UpdateNEDB();

        //保存数据
        DataManager.instance.SaveData();

        // The death panel is hidden before the results page opens, after all data has been saved.
        UIManager.getInstance().activePanel("PlayerDeathPanel", false);
        UIManager.getInstance().activePanel("ClearPagePanel", true);
    }

    public void SetFromNewRecordLabel(float difValue = 0)
    {
        // The parameter is overwritten, so the argument has no effect. With top score 1200 and
        // current score 950 the label shows a gap of 250; a gap of 0 or less shows the record
        // message.
        difValue = DataManager.instance.dataAI.topScore - (int)Game.GetInstance().CurrantScore;
		
        if (difValue > 0)
        {
            fromNewRecord.text = "[ffffff]离新纪录还差[0060ff]" + difValue.ToString() + "[ffffff]分！";
        }
        else
        {
            fromNewRecord.text = "[dcb023]恭喜您,打破新的记录!";
        }
    }
}
