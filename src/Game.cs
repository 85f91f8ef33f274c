/*
 * Holds the state of one run as a singleton that is created on first use: movement, nae counts and
 * multipliers, bonuses, stars, prop timers, revive counts and state enums. Init resets a run and
 * calls InitPlayerAbility and InitPetAbility, which read values from DataManager,
 * CharacterManager, PetManager and TempNeManager. CurrantScore is recomputed on every read from
 * the distance, nae, prop and boss fields, scaled by the bonus and multiplier properties, so those
 * must be set before the score is read. The constructor also starts loading the double-star
 * materials into DoubleStarsMatGroup.
 */
using System;
using UnityEngine;

public class Game
{
    private static Game instance;

    /// <summary>
    /// Runs once, from the first GetInstance call, and creates moveSpeedState, which Init later
    /// resets through resetAllInfo.
    /// </summary>
    private Game()
    {
        Material[] g_matDouble = new Material[2];
        string materialGroupName1 = "effect";
        string materialName1 = "texiao_shuangbei";
        // The callback instantiates the loaded prefab only to copy its first two renderer
        // materials into g_matDouble, then destroys the copy; the renderer needs at least two
        // materials.
        ResourceHelper.Instantiate(materialGroupName1 + "/" + materialName1, materialGroupName1 + "/" + materialName1,
            delegate(string name, UnityEngine.Object res)
            {
                GameObject resAbsorbItem = UnityEngine.Object.Instantiate(res) as GameObject;
                for (int i = 0; i < 2; i++)
                {
                    if (null != resAbsorbItem.renderer.materials[i])
                    {
                        g_matDouble[i] = resAbsorbItem.renderer.materials[i];
                    }
                }
                UnityEngine.Object.Destroy(resAbsorbItem);
            },true,false);
        // The property receives the same array that the callback fills, so its slots hold the
        // materials once the callback has run, whenever that is.
        DoubleStarsMatGroup = g_matDouble;

        FnishStartRoad = false;
        moveSpeedState = new RoleRunSpeedState();
        HandState = HandState.All;
    }

    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object.
    /// </summary>
    public static Game GetInstance()
    {
        if (instance == null)
        {
            instance = new Game();
        }
        return instance;
    }

    /******************************* 公用 ***************************/

    public HandState HandState { get; set; }

    /// <summary>
    /// Starts at 1, so FixedNaeDb reads 1 before InitPlayerAbility sets it from data.
    /// </summary>
    int fixedNaeDb = 1;

    /******************************* 玩家相关 ***********************/

    #region 玩家相关

    public MoveAxis moveAxis { get; set; }
    public RoleRunSpeedState moveSpeedState { get; set; }
    public Material[] DoubleStarsMatGroup { get; set; }

    /// <summary>
    /// 移动方向
    /// </summary>
    public Vector3 MoveDirection { get; set; }

    /// <summary>
    /// 移动距离
    /// </summary>
    public float MoveDistance { get; set; }

    /// <summary>
    /// 玩家固有耐
    /// </summary>
    public int FixedNae { get; set; }

    /// <summary>
    /// 玩家技能增加耐
    /// </summary>
    public int CasualNae { get; set; }

    public bool FnishStartRoad { get; set; }

    /// <summary>
    /// 身上耐存数量的数据
    /// </summary>
    public int NaeDb
    {
        get
        {
            return naeDb;
        }

        set
        {
            // Clamped to 1..99, so 0 becomes 1 and 150 becomes 99; naeDb reads 0 until it is first
            // set.
            value = Mathf.Clamp(value, 1, 99);
            naeDb = value;
        }
    }

    /// <summary>
    /// 玩家固有耐的倍数（一开始是1倍，在玩家固有耐到达耐存点时倍数加一）
    /// </summary>
    public int FixedNaeDb
    {
        get
        {
            return fixedNaeDb;
        }

        set
        {
            // Same 1..99 clamp as NaeDb; this value is one of the three terms summed into the
            // score multiplier.
            value = Mathf.Clamp(value, 1, 99);
            fixedNaeDb = value;
        }
    }

    /// <summary>
    /// 玩家技能增加的耐倍数（大师，哥哥给你打针等)
    /// </summary>
    public int CasualNaeDb
    {
        get
        {
            return casulNaeDb;
        }

        set
        {
            // Unlike the other two multipliers, this one is stored without a clamp.
            casulNaeDb = value;
        }
    }
    int naeDb;

    /// <summary>
    /// Baseline for CasualNae, set by upToTargetCasualNaeDb; the score subtracts it, so only nae
    /// gained after the baseline earns 100 points each.
    /// </summary>
    int cutNae_n;
    int casulNaeDb;

    #endregion
    
    /******************************* 宠物相关 ***********************/

    #region 宠物相关

    /// <summary>
    /// 宠物的耐附加值
    /// </summary>
    public float EvaBonus { get; set; }

    #endregion
    /******************************* 装备 更改主角 相关（人物相关） *******************/

    #region 装备 更改主角 相关

    /// <summary>
    /// 主角加成
    /// </summary>
    public float RoleBonus { get; set; }


    /// <summary>
    /// 道具加分总个数（小跳 小飞 强光速）
    /// </summary>
    public int PropsSum { get; set; }

    /// <summary>
    /// Boss狗加分总个数
    /// </summary>
    public int BossDogSum { get; set; }

    #endregion

    #region 掠星广播

    private bool _isUseBroad_b;
    public bool isUseBroad_b
    {
        get
        {
            return _isUseBroad_b;
        }
        set
        {
            // Turning the broadcast on adds 5 to the score multiplier sum through FixedNaeDbUp_n,
            // and turning it off removes it.
            _isUseBroad_b = value;
            if (_isUseBroad_b)
            {
                FixedNaeDbUp_n = 5;
            }
            else
            {
                FixedNaeDbUp_n = 0;
            }
        }
    }
    private int fixedNaeDbUp_n;

    public int FixedNaeDbUp_n
    {
        get
        {
            return fixedNaeDbUp_n;
        }
        // Only the isUseBroad_b setter writes this value, so it is either 0 or 5.
        private set
        {
            fixedNaeDbUp_n = value;
        }
    }

    #endregion

    #region 强光速
    public bool isUseStarless_b { get; set; }
    #endregion
    /************************************* 分数 星星 &&& 基础分数 ******************/

    #region 分数

    private float currantScore;

    /// <summary>
    /// 分数计算
    /// </summary>
    public float CurrantScore
    {
        get
        {
            // Base points are the distance, plus 100 per extra nae, 500 per prop and 400 per boss
            // dog; the total is then multiplied by the pet and role bonus, the summed multiplier
            // and ItemUpRate. For example, distance 1000, no extra nae, 2 props and 1 boss dog
            // give 2400 base points; with EvaBonus 1.1, RoleBonus 1, multipliers 2 + 0 + 5 and
            // ItemUpRate 1, the score is 2400 × 1.1 × 7 = 18480. EvaBonus and RoleBonus stay 0
            // until the ability init methods run, and until then the score is 0.
            return (MoveDistance + (CasualNae - cutNae_n) * 100 + PropsSum * 500 + BossDogSum * 400) * EvaBonus * RoleBonus *
                   (FixedNaeDb + CasualNaeDb+FixedNaeDbUp_n) * ItemUpRate;
        }
    }

    #endregion

    #region 星星
    public float TotalStar { get; set; }
    public float CurrantStar { get; set; }
    public float CurrantStarUpRate { get; set; }
    #endregion

    /************************************** 道具 ***********************************/

    #region 道具
    public float ItemUpRate { get; set; }
    public float PropsDuration { get; set; }
    #endregion
    //special 

    public SpecialColState ColState { get; set; }
    public RunState runState { get; set; }
    public PlayerState playerState { get; set; }
    public PropsState propsState { get; set; }

    //复活相关

    /// <summary>
    /// 复活次数,用于价格计算
    /// </summary>
    public int ResureNumber { get; set; }
    public int ResureFreeNumber { get; set; }
    public int Cost
    {
        get
        {
            int cost_n;
            // Revives counted within ResureFreeNumber are free; beyond that the price doubles per
            // revive. With 1 free revive, ResureNumber 0 costs 0, 1 costs 2^0 = 1, and 3 costs 2^2
            // = 4.
            int number_n = ResureNumber - ResureFreeNumber;
            if (number_n < 0)
            {
                cost_n = 0;
            }
            else
            {
                cost_n = (int)Mathf.Pow(2, number_n);
            }
            return cost_n;
        }
    }

    public float propsGyroFlyTime_f { get; set; }
    public int propsGyroFlyTouchCount_n { get; set; }
    public float propsSuperTime_f { get; set; }
    public int propsSuperTouchCount_n { get; set; }
    public float propsAbsorbStarsTime_f { get; set; }
    public int propsAbsorbStarsTouchCount_n { get; set; }
    public float propsAttackTime_f { get; set; }
    public int propsAttackTouchCount_n { get; set; }
    public float propsDoubleStarsTime_f { get; set; }
    public int propsDoubleStarsTouchCount_n { get; set; }
    public float propsResistTime_f { get; set; }
    public int propsResistTouchCount_n { get; set; }

    /// <summary>
    /// 是否开启使用道具的面板
    /// </summary>
    public bool isStartUseItemsPanel_b { get; set; }

    /// <summary>
    /// When PlayerControl.Pc already exists, only the axis and direction are reset, and everything
    /// after the early return is skipped. Abilities are loaded first, so all score inputs are set
    /// by the time Init returns.
    /// </summary>
    public void Init()
    {
        moveAxis = MoveAxis.Forword;
        MoveDirection = Vector3.forward;

        if (PlayerControl.Pc)
            return;
        InitPlayerAbility();
        InitPetAbility();

        PropsSum = 0;
        BossDogSum = 0;
        CurrantStar = 0;
        ItemUpRate = 1.0f;
        MoveDistance = 0;

        moveSpeedState.resetAllInfo();
        ColState = SpecialColState.OverHead;
        runState = RunState.Run;
        playerState = PlayerState.Alive;
        propsState = PropsState.None;

        FnishStartRoad = false;
        // Going through the isUseBroad_b setter also sets FixedNaeDbUp_n back to 0.
        isUseBroad_b = false;
        isUseStarless_b = false;
        isStartUseItemsPanel_b = true;
    }

    #region 玩家能力
    /// <summary>
    /// Reads the character's base nae and multiplier, sets the casual nae baseline from the
    /// character's add_DB level, and turns percentage config values into factors: add_score 20
    /// gives RoleBonus 1.2.
    /// </summary>
    public void InitPlayerAbility()
    {
        FixedNae = DataManager.instance.dataAI.NE;
        FixedNaeDb = DataManager.instance.dataAI.NE_DB;
        CasualNae = 0;//从0开始计
        cutNae_n = 0;
        
        // With the level fixed at 0, the argument is simply add_DB.
        int abilityLevel_n = 0;
        upToTargetCasualNaeDb(abilityLevel_n + DataManager.instance.dataAI.characterList[CharacterManager.instance.nowID].characterConfigData_Ability.add_DB);

        if (MainScenePanel.Msp)
		{
            MainScenePanel.Msp.ShowNaeDb(true);
        }

        RoleBonus = 1 + 0.01f * CharacterManager.instance.CharacterData.characterConfigData_Ability.add_score;
        CurrantStarUpRate = 1 + 0.01f * CharacterManager.instance.CharacterData.characterConfigData_Ability.add_base;

        ResureFreeNumber = DataManager.instance.dataAI.characterList[CharacterManager.instance.nowID].
            characterConfigData_Ability.first_resurrect;
    }
    #endregion

    #region 宠物能力
    /// <summary>
    /// add_score 15 gives EvaBonus 1.15.
    /// </summary>
    public void InitPetAbility()
    {
        EvaBonus = 1 + 0.01f * PetManager.instance.add_score;
    }
    #endregion

    /// <summary>
    /// Only levels strictly between 0 and the length of attrList take effect; 0 or an out-of-range
    /// level leaves CasualNae and cutNae_n unchanged. It sets both to the same total, so this
    /// baseline adds nothing to the score.
    /// </summary>
    public void upToTargetCasualNaeDb(int level_n)
    {
        int length_n = TempNeManager.instance.attrList.Length;
        if (level_n > 0 && level_n < length_n)
        {
            CasualNae = TempNeManager.instance.attrList[level_n].total;
            cutNae_n = CasualNae;
        }
    }
}
