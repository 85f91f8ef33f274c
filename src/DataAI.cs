/*
 * Holds every value the game saves: currencies and their caps, ranks, running totals, and lists of
 * characters, pets, items, quest levels and achievements. DataManager writes it with
 * JsonMapper.ToJson and restores it through initData, which reads each key only when ob[key] is
 * non-null, so absent keys keep the values from field initializers or an earlier load. List fields
 * are cleared and refilled in place rather than replaced, so managers that captured a list
 * reference keep seeing current data. Fixed-size arrays are overwritten element by element.
 */
using System;
using System.Collections.Generic;
using LitJson;


/// <summary>
/// 不想用单件模式！ 
/// 存档数据 
/// 唯一需要进行存档的类
/// 这个类由DataManager管理
/// </summary>
public class DataAI
{
    /// <summary>
    /// 用户数据是否为空
    /// </summary>
    public bool isNull;

    /// <summary>
    /// 数据版本
    /// </summary>
    public int data_version;

    /// <summary>
    /// 得分数最高时刻
    /// </summary>
    public DateTime scoreTime;

    /// <summary>
    /// 星星数最高时刻
    /// </summary>
    public DateTime starTime;

    /// <summary>
    /// 头像序号
    /// </summary>
    public int m_headName;
    /// <summary>
    /// 当前的用户uid
    /// </summary>
    public int uid = 1;
    /// <summary>
    /// 当前的用户名称，初始默认为wj_
    /// </summary>
    public string name = "wj_";
    /// <summary>
    /// 当前拥有的星星数量
    /// </summary>
    public int star;
    /// <summary>
    /// 当前拥有的钻石数量
    /// </summary>
    public int diamond;
    /// <summary>
    /// 当前拥有的金钱（人民币）数量
    /// </summary>
    public int RMB;
    /// <summary>
    /// 逗币数量
    /// </summary>
    public int NE = 1;
    /// <summary>
    /// 逗币升级次数
    /// </summary>
    public int NE_DB = 1;


    /// <summary>
    /// 最高得分
    /// </summary>
    public int topScore = 0;
    /// <summary>
    /// 历史最高得分3位数，由龙卡表决定,初始给一个最大的占位。
    /// </summary>
    public int scoreRank = 999;
    /// <summary>
    ///历史最大星星数3位数，由龙卡表决定，初始给一个最大的占位。
    /// </summary>
    public int starRank = 999;

    /// <summary>
    /// 得分
    /// </summary>
    public int score = 0;


    /// <summary>
    /// NE的最高存储值(可以通过购买提升)
    /// </summary>
    public int NE_max = 999999999;
    /// <summary>
    /// DB的最高存储值（可以通过购买提升）
    /// </summary>
    public int NE_DB_max = 99;
    /// <summary>
    /// 得分上限
    /// </summary>
    public int score_max = 999999999;
    /// <summary>
    /// 星星的上限
    /// </summary>
    public int star_max = 999999999;
    /// <summary>
    /// 钻石的上限
    /// </summary>
    public int diamond_max = 999999999;

    /// <summary>
    /// 当前场景Id
    /// </summary>
    public int SceneID = 1;

    /// <summary>
    /// 是否允许任务、装备、人物、伙伴这几个功能
    /// true 允许 false 不允许
    /// </summary>
    public bool[] unLock = { false, true, false, false };


    /// <summary>
    /// 得分排行榜
    /// </summary>
    public List<ScoreRankInfo> ScoreRankList = new List<ScoreRankInfo>();


    /// <summary>
    /// 星星数排行榜
    /// </summary>
    public List<StarRankInfo> StarRankList = new List<StarRankInfo>();


    /// <summary>
    /// 道具的个数
    /// </summary>
    public int[] ItemGetNum = new int[6];

    /// <summary>
    /// 角色的数据
    /// </summary>
    public List<CharacterXmlConfigData> characterList = new List<CharacterXmlConfigData>();


    /// <summary>
    /// 宠物的数据列表
    /// </summary>
    public List<PetXmlConfigData> petList = new List<PetXmlConfigData>();


    /// <summary>
    /// 每日任务数据包
    /// </summary>
    public QuestDayXmlConfigData questDayXmlConfigData = new QuestDayXmlConfigData();

    //道具的列表信息
    public List<List<ItemAI>> itemAIList = new List<List<ItemAI>>();

    /// <summary>
    /// 存储自动道具的开启状态，key:工具id - ItemMannger.instance.fashiqiItem_constId
    /// </summary>
    public int[] toolAutoList = new int[3];


    /// <summary>
    /// 累计跑酷的距离  单位:米
    /// </summary>
    public int all_dist;

    /// <summary>
    /// 累计复活次数
    /// </summary>
    public int resurrectionNum;

    /// <summary>
    /// 累计滑动的次数
    /// </summary>
    public int all_Slide;

    /// <summary>
    /// 游戏的关卡数据
    ///key: levelType+"_"+levelIndex
    /// </summary>
    public List<QuestLevelXmlConfigData> questLevelList = new List<QuestLevelXmlConfigData>();
    /// <summary>
    /// 跑酷次数
    /// </summary>
    public int all_runNum;
    /// <summary>
    /// 累计节拍 
    /// </summary>
    public int all_CasualNae;
    /// <summary>
    /// 打败boss次数
    /// </summary>
    public int beatAnJieNum;
    /// <summary>
    /// 成就数据表
    /// </summary>
    public List<AchieveXmlConfigData> achieveList = new List<AchieveXmlConfigData>();
    
    public DataAI()
    {

    }

    /// <summary>
    /// 将json数据进行解析
    /// </summary>
    /// <param name="ob">Json data.</param>
    public void initData(JsonData ob)
	{
        isNull = true;
        // One counter is shared by the flat loops below.
        int i = 0;
        //角色数据
        if (ob["characterList"] != null)
        {
            UnityEngine.Debug.Log("读取角色数据！");
            characterList.Clear();
            for (i = 0; i < ob["characterList"].Count; i++)
            {
                // CharacterXmlConfigData.initData sets isLock, then id (loading config), then
                // level; any saved level other than -1 turns isLock back on.
                CharacterXmlConfigData temp = new CharacterXmlConfigData();
                temp.initData(ob["characterList"][i]);
                characterList.Add(temp);
            }
        }
        //宠物数据
        if (ob["petList"] != null)
        {
            petList.Clear();
            for (i = 0; i < ob["petList"].Count; i++)
            {
                PetXmlConfigData temp = new PetXmlConfigData();
                temp.initData(ob["petList"][i]);
                petList.Add(temp);
            }
        }
        //得分排行榜数据
        if (ob["ScoreRankList"] != null)
        {
            // The arrays go to the static Parser methods; this method assigns neither
            // ScoreRankList nor StarRankList itself.
            ScoreRankInfo.Parser(ob["ScoreRankList"]);
        }
        //星星排行榜数据
        if (ob["StarRankList"] != null)
        {
            StarRankInfo.Parser(ob["StarRankList"]);
        }
        //道具列表数据
        if (ob["itemAIList"] != null)
        {
            // The outer index is the item id, as DataManager.upDataItem and getItemNumById use it,
            // and each inner list holds one ItemAI per item held, so its Count is the quantity.
            itemAIList.Clear();
            for (i = 0; i < ob["itemAIList"].Count; i++)
            {
                itemAIList.Add(new List<ItemAI>());
                for (int j = 0; j < ob["itemAIList"][i].Count; j++)
                {
                    ItemAI temp = new ItemAI();
                    temp.initData(ob["itemAIList"][i][j]);
                    itemAIList[i].Add(temp);
                }
            }
        }
        //道具的个数
        if (ob["ItemGetNum"] != null)
        {
            // Written into the existing six-slot array by index, so the JSON array may hold at
            // most six values; a shorter one leaves the later slots unchanged.
            for (i = 0; i < ob["ItemGetNum"].Count; i++)
            {
                ItemGetNum[i] = (int)ob["ItemGetNum"][i];
            }
        }
        //道具的开关状态
        if (ob["toolAutoList"] != null)
        {
            for (i = 0; i < ob["toolAutoList"].Count; i++)
            {
                // Slots are the item id minus fashiqiItem_constId (6), so items 6, 7 and 8 use
                // slots 0 to 2; at most three values fit.
                toolAutoList[i] = (int)ob["toolAutoList"][i];
            }
        }       //游戏功能开放状态
        if (ob["unLock"] != null)
        {
            for (i = 0; i < ob["unLock"].Count; i++)
            {
                // Four flags in the order given on the field; at most four values fit.
                unLock[i] = (bool)ob["unLock"][i];
            }
        }
        //关卡数据
        if (ob["questLevelList"] != null)
        {
            questLevelList.Clear();
            for (i = 0; i < ob["questLevelList"].Count; i++)
            {
                QuestLevelXmlConfigData temp = new QuestLevelXmlConfigData();
                temp.initData(ob["questLevelList"][i]);
                questLevelList.Add(temp);
            }
        }
        //还有成就
        if (ob["achieveList"] != null)
        {
            // Each entry restores id, which reloads its config, and state; AchieveManager.init
            // then keeps these entries when IsJson is set and the list is non-empty.
            achieveList.Clear();
            for (i = 0; i < ob["achieveList"].Count; i++)
            {
                AchieveXmlConfigData temp = new AchieveXmlConfigData();
                temp.initData(ob["achieveList"][i]);
                achieveList.Add(temp);
            }
        }
        //下面是单值的保存
        if (ob["data_version"] != null)
        {
            // SaveData increments data_version before serializing, so the loaded value grows by
            // one with each save.
            data_version = (int)ob["data_version"];
        }
        // Absent scalar keys keep defaults such as uid 1, name wj_, NE 1 and the 999999999 caps.
        if (ob["uid"] != null)
            uid = (int)ob["uid"];
        if (ob["name"] != null)
            name = (string)ob["name"];
        if (ob["m_headName"] != null)
            m_headName = (int)ob["m_headName"];
        if (ob["star"] != null)
            star = (int)ob["star"];
        if (ob["diamond"] != null)
            diamond = (int)ob["diamond"];
        if (ob["RMB"] != null)
            RMB = (int)ob["RMB"];
        //nae bd信息
        if (ob["topScore"] != null)
            topScore = (int)ob["topScore"];
        if (ob["score"] != null)
            score = (int)ob["score"];
        if (ob["NE"] != null)
            NE = (int)ob["NE"];
        if (ob["NE_DB"] != null)
            NE_DB = (int)ob["NE_DB"];
        if (ob["NE_max"] != null)
            NE_max = (int)ob["NE_max"];
        if (ob["NE_DB_max"] != null)
            NE_DB_max = (int)ob["NE_DB_max"];
        //还有上限
        if (ob["score_max"] != null)
            score_max = (int)ob["score_max"];
        if (ob["star_max"] != null)
            star_max = (int)ob["star_max"];
        if (ob["diamond_max"] != null)
            diamond_max = (int)ob["diamond_max"];
       

        //复活次数等信息
        if (ob["all_dist"] != null)
            all_dist = (int)ob["all_dist"];
        if (ob["resurrectionNum"] != null)
            resurrectionNum = (int)ob["resurrectionNum"];
        if (ob["all_Slide"] != null)
            all_Slide = (int)ob["all_Slide"];
        if (ob["all_CasualNae"] != null)
            all_CasualNae = (int)ob["all_CasualNae"];
        if (ob["all_runNum"] != null)
            all_runNum = (int)ob["all_runNum"];


        //后台免校验的排行榜数据
        if (ob["score_max"] != null)
            score_max = (int)ob["score_max"];
        if (ob["star_max"] != null)
            star_max = (int)ob["star_max"];
        if (ob["scoreRank"] != null)
            scoreRank = (int)ob["scoreRank"];
        if (ob["starRank"] != null)
            starRank = (int)ob["starRank"];

        // Saved boss count that OnAchieveWinbossUpdate compares against.
        if (ob["beatAnJieNum"] != null)
            beatAnJieNum = (int)ob["beatAnJieNum"];
        // Times are stored as text and read back with DateTime.Parse, which follows the current
        // culture, so the text has to be in a form that culture accepts.
        if (ob["scoreTime"] != null)
            scoreTime = DateTime.Parse(ob["scoreTime"].ToString());
        if (ob["starTime"] != null)
            starTime = DateTime.Parse(ob["starTime"].ToString());
        if (ob["SceneID"] != null)
            SceneID = (int)ob["SceneID"];
    }
}
