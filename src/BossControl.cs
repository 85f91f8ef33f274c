/*
 * Runs the boss chase. It builds the boss view for the current scene, decides which obstacles the
 * boss drops and where, and exposes the active instance through the static BC. Awake publishes BC
 * and Start builds the scene, so the static helpers that read BC depend on both having run.
 * Obstacle waves start from CreateObstacleInvoke, which picks a stage-table wave or a random lane
 * wave and passes a BossObstacleInfo array to the boss item's CreateAllObstacles. The stage table
 * is loaded from an asset bundle and cached in a static field that every instance shares.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossControl : MonoBehaviour {

    public static BossControl BC;

    /// <summary>
    /// Cached stage table. Only onStageInfoLoaded fills it: it instantiates the loaded prefab,
    /// copies the BossObstacleStage table from it and destroys the copy.
    /// </summary>
    private static BossObstacleStage.BossAllStage ObstacleStageInfo;

    private static onLoaded onStageInfoLoaded = (name, res) =>
    {
        GameObject obj = Instantiate(res) as GameObject;
        ObstacleStageInfo = obj.transform.GetComponent<BossObstacleStage>().m_allStage;
        Destroy(obj);
    };
    /// <summary>
    /// Starts the load on first use and returns whatever is cached at the moment it returns, so the
    /// result is still null if the load callback has not run yet.
    /// </summary>
    public static BossObstacleStage.BossAllStage GetObstacleStageInfo()
    {

        if (ObstacleStageInfo == null)
        {
            string assetsName = "player_boss_stage_info";
            string abName = "models/Boss/" + assetsName;
            ResourceHelper.Instantiate(assetsName, abName, onStageInfoLoaded);
        }
        return ObstacleStageInfo;
    }

    void Awake()
    {
        InitBossData();
        BC = this;

        //让障碍物之间不触发碰撞
        Physics.IgnoreLayerCollision(16, 16);
    }

    /// <summary>
    /// 计算小怪攻击的水平和垂直方向的速度
    /// </summary>
    /// <returns>The calcula attack speed.</returns>
    /// <param name="v3_attackPos">小怪攻击坐标</param>
    public static Vector3 CalculaAttackBossSpeed(float f_moveSpeed, Vector3 v3_attackPos)
    {
        Vector3 v3_attackSpeed = Vector3.zero;

        // Reads the boss through BC, so an active boss view must exist. Only z positions set the
        // flight time. The x gap is handled separately, and y is fixed by the (0,1,0) target.
        float oldBossSpeed = BC.GetBossItem().m_fMoveSpeed;
        float oldPlayerSpeed = f_moveSpeed;
        Vector3 v3_bossPos = BC.GetBossItem().GetAttackBossPoi();
        Vector3 oldV3_attackPos = new Vector3(0, 0, v3_attackPos.z);
        Vector3 oldV3_bossPos = new Vector3(0, 0, v3_bossPos.z);

        //移动长度
        float moveDis = Vector3.Distance(oldV3_attackPos, oldV3_bossPos);

        //移动时间(速度差值 为了拟补人物移动 小怪还能追上)
        float time = moveDis / Mathf.Abs(oldPlayerSpeed - oldBossSpeed); 
        // The vertical launch speed makes v*t + gravity*t*t/2 equal one unit up after time t.
        // Example: attack z 10, boss z 30, player speed 12 and boss speed 8 give moveDis 20 and
        // time 20/4 = 5.
        Vector3 v3_speed1 = (new Vector3(0, 1, 0) - Physics.gravity * time * time * 0.5f) / time;
        v3_attackSpeed += v3_speed1;

        //计算水平方向的移动速度
        Vector3 speed2 = Vector3.zero;
        // The horizontal part covers the x gap in the same time: boss x 1 and attack x -1 give 2/5
        // = 0.4 along x. Equal x values leave it zero.
        if (v3_attackPos.x != v3_bossPos.x)
        {
            Vector3 v3Dis = Vector3.zero;
            v3Dis.x = v3_bossPos.x - v3_attackPos.x;
            speed2 = v3Dis / time;
        }
        v3_attackSpeed += speed2;

        return v3_attackSpeed;
    }

    void Start()
    {

        CreateBossSence();
    }

    public bool m_bIsEnd
    {
        get;
        set;
    }

    //boss手部bone 便于提供给chengzi用
    Transform m_tfBossHand { get; set; }
    
    //Boss视图
    BossViewBase m_bossView { get; set; }

    //玩家 走了多少路
    public float m_fMoveDistance { get; set; }
    //自定义障碍物的出现位置
    BossObstacleStage.BossStageItem m_stageItem { get; set; }

    /// <summary>
    /// Dispatches by boss kind. BossAnJieInit uses the stage table, BossAnJieBack uses random
    /// lanes, and any other kind creates nothing.
    /// </summary>
    public void CreateObstacleInvoke()
    {
		if(GetBossView().m_bossKindView == EnBossKind.BossAnJieInit)
		{
        	CreateInvokeByStage();
		}
	else if(GetBossView().m_bossKindView == EnBossKind.BossAnJieBack)
	{
		CreateInvokeBossBack();
	}
    }

	//暗街场景返回 boss在3条路中随机出2个障碍
    void CreateInvokeBossBack()
    {
        // Lanes are -1, 0 and 1. Each pick is removed from the list, so the two obstacles always
        // land in different lanes, both with born distance 0.
        List<int> t_List = new List<int>();
        t_List.Add(-1);
        t_List.Add(0);
        t_List.Add(1);

        //每次固定数量为2个
        int nLen = 2;
        BossObstacleInfo[] arInfos = new BossObstacleInfo[nLen];

        for (int i = 0; i < nLen; ++i)
        {
            int nCount = Random.Range(0, t_List.Count);
            int n_posValue = t_List[nCount];
            t_List.RemoveAt(nCount);
            //约50% 障碍是狗
            BossObstacleKind n_kind = BossObstacleKind.DOG;
            // Random.Range with ints excludes the maximum, so 0..50 (51 of 101 values) gives DOG
            // and 51..100 gives RED_DOG.
            int nRandTem = Random.Range(0, 101);
            if (nRandTem >= 51)
                n_kind = BossObstacleKind.RED_DOG;

            arInfos[i] = new BossObstacleInfo(n_kind, n_posValue, 0);
        }

        GetBossItem().CreateAllObstacles(arInfos);
    }

    void CreateInvokeByStage()
    {
        // Does nothing once the fight has ended. Otherwise it picks a wave now and
        // CreateSomeObstacleByStage builds it one second later.
        if (BC.m_bIsEnd)
            return;
        BossItemBase t_bossItem = GetBossItem();
        if (t_bossItem == null)
            return;
        m_stageItem = null;
        BossObstacleStage.BossAllStage t_allStage = GetObstacleStageInfo();

        // Distance bands: [0,100] uses stage 0, (100,300] uses stage 1, and anything else,
        // including negative values, uses stage 2. The table therefore needs at least three
        // entries.
        int _kmNum = 0;
        if (m_fMoveDistance >= 0f && m_fMoveDistance <= 100f)
        {
            _kmNum = 0;
        }
        else if (m_fMoveDistance > 100f && m_fMoveDistance <= 300f)
        {
            _kmNum = 1;
        }
        else
        {
            _kmNum = 2;
        }
        BossObstacleStage.BossStageInfo t_stageInfo = t_allStage.m_stageInfo[_kmNum];
        //随机获取一套障碍
        int nLen = t_stageInfo.m_stageItem.Length;
        // If the wave list is empty, m_stageItem stays null and the delayed call creates nothing.
        int nRandIndex = -1;
        if (nLen > 0)
            nRandIndex = Random.Range(0, nLen);
        if (nRandIndex >= 0)
            m_stageItem = t_stageInfo.m_stageItem[nRandIndex];
        Invoke("CreateSomeObstacleByStage", 1f);
    }

    void CreateSomeObstacleByStage()
    {
        //通过experience 策划划分的关卡 栏杆 炸弹 狗
        if (m_stageItem != null)
        {
            int nLen = m_stageItem.m_obstacleItem.Length;
            BossObstacleInfo[] arInfos = new BossObstacleInfo[nLen];

            for (int i = 0; i < nLen; ++i)
            {
                BossObstacleKind n_kind = m_stageItem.m_obstacleItem[i].m_enKind;
                int n_posValue = m_stageItem.m_obstacleItem[i].m_nPosIndex;
                // The position index packs three lanes per row: x = index % 3 - 1 and born
                // distance = 11 - (index / 3) * 2, using integer division. Example: index 7 gives
                // lane 0 and distance 7, and index 0 gives lane -1 and distance 11.
                int n_targetPosX = n_posValue % 3 - 1;
                int bornDis = 11 - n_posValue/3 * 2;

                arInfos[i] = new BossObstacleInfo(n_kind, n_targetPosX, bornDis);
            }
            GetBossItem().CreateAllObstacles(arInfos);
        }
    }

    void CreateInvokeByAI()
    {
        BossItemBase t_bossItem = GetBossItem();
        if (t_bossItem == null)
            return;

        // The delay before the next AI wave shrinks with distance: 1.1 s up to 100, then 1, 0.9
        // and 0.7, and 0.6 beyond 600. Every branch is positive.
        float nInvokeTime = 0;
        
        if (m_fMoveDistance >= 0f && m_fMoveDistance <= 100f)
        {
            nInvokeTime = 1.1f;
        }else if (m_fMoveDistance > 100f && m_fMoveDistance <= 200f)
        {
            nInvokeTime = 1f;
        }else if(m_fMoveDistance > 200f && m_fMoveDistance <= 400f)
        {
            nInvokeTime = 0.9f;
        }else if (m_fMoveDistance > 400f && m_fMoveDistance <= 600f)
        {
            nInvokeTime = 0.7f;
        }
        else
        {
            nInvokeTime = 0.6f;
        }

        if(nInvokeTime > 0)
            Invoke("CreateSomeObstacleByAI",nInvokeTime);
    }

    /// <summary>
    /// 产生一定数量的障碍
    /// </summary>
    void CreateSomeObstacleByAI()
    {
        int nCount = 0;
        //出障碍 距离的值 便于Boss追赶玩家
        int[] arBornDiss = new int[3];
        //产生的障碍
        int[] arObstacleX = null;

        //玩家当前位置
        int nPlayerOffset = 0;
        // Clamps the player lane to -1, 0 or 1. Values at or beyond ±2 clamp, and others truncate
        // toward zero, so 1.7 gives 1 and -0.6 gives 0.
        float x = PlayerControl.Pc.RelativeAxis;
        if (x <= -2)
            nPlayerOffset = -1;
        else if (x >= 2)
            nPlayerOffset = 1;
        else
            nPlayerOffset = (int)x;

        // Layout by distance: below 200, one obstacle in the player's lane; from 200 to 400 or
        // above 600, a random layout; from 400 to 600, all three lanes.
        if (m_fMoveDistance < 200f)
        {
            //出一个 玩家前面
            nCount = 1;
            arObstacleX = new int[nCount];
            arObstacleX[0] = nPlayerOffset;
        }
        else if(( m_fMoveDistance >= 200f && m_fMoveDistance <= 400f) ||
            m_fMoveDistance > 600f)
        {
            //出N个
            int ret = Random.Range(1, 100);
            // ret is 1..99. Values up to 45 block the player's lane plus one other random lane,
            // 46..70 put two obstacles in the player's lane, and anything above 70 fills all three
            // lanes.
            if (ret <= 45)
            {
                //好走点
                nCount = 2;
                arObstacleX = new int[nCount];
                //玩家前面
                arObstacleX[0] = nPlayerOffset;
                //另一个
                int[] arTemp = null;
                // The offset is always -1, 0 or 1, so one of these branches always sets arTemp.
                if(arObstacleX[0] == 0)
                {
                    arTemp = new int[] { -1, 1 };
                }
                else if(arObstacleX[0] == -1)
                {
                    arTemp = new int[] { 0, 1 };
                }
                else if(arObstacleX[0] == 1)
                {
                    arTemp = new int[] { -1, 0 };
                }
                int arIndex= Random.Range(0, arTemp.Length);
                arObstacleX[1] = arTemp[arIndex];
            }
            else if(ret <= 70)
            {
                // Both obstacles share one lane but are staggered with born distances 0 and 2. The
                // other layouts keep the default zeros.
                nCount = 2;
                arObstacleX = new int[nCount];
                arObstacleX[0] = nPlayerOffset;
                arObstacleX[1] = nPlayerOffset;
                //相对可以走的路 有两条
                arBornDiss = new int[] { 0, 2 };
            }
            else if (ret > 70)
            {
                nCount = 3;
                arObstacleX = new int[nCount];
                arObstacleX[0] = -1;
                arObstacleX[1] = 0;
                arObstacleX[2] = 1;
            }
        }
        else if(m_fMoveDistance > 400f && m_fMoveDistance <= 600f)
        {
            //玩家前面三个
            nCount = 3;
            arObstacleX = new int[nCount];
            arObstacleX[0] = -1;
            arObstacleX[1] = 0;
            arObstacleX[2] = 1;
        }

        BossObstacleKind[] res = new BossObstacleKind[nCount];
        // nProvide is 1..99. With one obstacle: 1..10 gives BOOM, 11..40 gives DOG, and the rest
        // gives PILLAR. With two: the first is PILLAR, and the second is PILLAR for 1..20, BOOM
        // for 21..45 and DOG otherwise.
        int nProvide = Random.Range(1,100);
        //产生的障碍数量
        if(nCount == 1)
        {
            if (nProvide <= 10)
            {
                res[0] = BossObstacleKind.BOOM;
            }else if(nProvide <= 40)
            {
                res[0] = BossObstacleKind.DOG;
            }
            else
            {
                res[0] = BossObstacleKind.PILLAR;
            }
        }else if(nCount == 2)
        {
            res[0] = BossObstacleKind.PILLAR;
            if(nProvide <= 20)
            {
                res[1] = BossObstacleKind.PILLAR;
            }else if(nProvide <= 45)
            {
                res[1] = BossObstacleKind.BOOM;
            }
            else
            {
                res[1] = BossObstacleKind.DOG;
            }
        }else if(nCount == 3)
        {
            // Cumulative upper bounds for the six three-obstacle combinations. Since nProvide
            // never exceeds 99, the last bound always catches the remainder.
            int[] arTemp = new int[] { 15, 40, 55, 75, 85, 100 };
            if(nProvide <= arTemp[0])
            {
                res[0] = BossObstacleKind.BOOM;
                res[1] = BossObstacleKind.BOOM;
                res[2] = BossObstacleKind.BOOM;
            }else if(nProvide <= arTemp[1])
            {
                res[0] = BossObstacleKind.BOOM;
                res[1] = BossObstacleKind.BOOM;
                res[2] = BossObstacleKind.DOG;
            }else if(nProvide <= arTemp[2])
            {
                res[0] = BossObstacleKind.PILLAR;
                res[1] = BossObstacleKind.BOOM;
                res[2] = BossObstacleKind.BOOM;
            }else if(nProvide <= arTemp[3])
            {
                res[0] = BossObstacleKind.PILLAR;
                res[1] = BossObstacleKind.BOOM;
                res[2] = BossObstacleKind.DOG;
            }else if(nProvide <= arTemp[4])
            {
                res[0] = BossObstacleKind.PILLAR;
                res[1] = BossObstacleKind.PILLAR;
                res[2] = BossObstacleKind.BOOM;
            }else if(nProvide <= arTemp[5])
            {
                res[0] = BossObstacleKind.PILLAR;
                res[1] = BossObstacleKind.PILLAR;
                res[2] = BossObstacleKind.DOG;
            }
        }


        BossObstacleInfo[] arInfos = new BossObstacleInfo[nCount];
        //整合数据
        for(int i = 0; i < nCount; ++i)
        {
            // arBornDiss has length 3 in every layout, which covers any nCount produced above.
            arInfos[i] = new BossObstacleInfo(res[i], arObstacleX[i], arBornDiss[i]);
        }

        GetBossItem().CreateAllObstacles(arInfos);

    }

    /// <summary>
    /// Resets per-fight state. RemoveBossSence also runs it, so a new fight starts at distance 0
    /// with m_bIsEnd false.
    /// </summary>
    void InitBossData()
    {
        m_fMoveDistance = 0f;

        m_bossView = null;

        m_tfBossHand = null;

        m_bIsEnd = false;
    }

    //退出到主界面调用 销毁Boss实例
    public static void InitBc()
    {
        BC = null;
    }

    /// <summary>
    /// Blocks control only while a boss view exists and it is in story mode or the fight has ended.
    /// With no BC or no view, the player keeps control. The BC test uses Unity's object truth
    /// check, so a destroyed component counts as absent.
    /// </summary>
    public static bool IsPlayerCanContorl()
    {
        bool v_ret = true;
        if(BC && BC.GetBossView())
        {
            if(BC.GetBossView().m_bIsStory)
            {
                v_ret = false;
            }else if(BC.m_bIsEnd)
            {
                v_ret = false;
            }
        }

        return v_ret;
    }

    /// <summary>
    /// 判断是否产生车来打
    /// </summary>
    /// <returns><c>true</c>, if not load obstacles was ised, <c>false</c> otherwise.</returns>
    public static bool IsNotLoadObstacles()
    {
        
        // Gates the boss's appearance. The star threshold is indexed by how many boss fights have
        // been played: on the third fight (m_nPlayBossTimes 2), at least 2500 stars are needed. It
        // returns false after seven fights, while a fight is running, or when there is no player.
        if (PlayerControl.Pc == null)
            return false;

        int[] arPlayerStarNumLimit = new int[] { 600,1500,2500,3500,10500,13500,16500};
        int nMax = arPlayerStarNumLimit.Length;
        bool v_ret = false;
        if (PlayerControl.Pc.m_nPlayBossTimes < nMax && !PlayerControl.Pc.m_bIsPlayingBoss)
        {
            int nCurStarNum = (int)(Game.GetInstance().CurrantStar);
            int nReqNum = arPlayerStarNumLimit[PlayerControl.Pc.m_nPlayBossTimes];
            //满足条件
            if (nCurStarNum >= nReqNum)
            {
                v_ret = true;
            }
        }

        return v_ret;
    }

    /// <summary>
    /// Boss来袭 创建Boss场景
    /// </summary>
    public void CreateBossSence()
    {
        // Order matters. The player is reset and the previous view removed (which clears
        // isBossBlockLock_b) before the new view is added, and the lock is set again only at the
        // end.
        PlayerControl.Pc.RemovePropsStateImmediately();
        SceneControl.Instance.OnReStarBossRoad();
		Vector3 v_oldPlayerPos = PlayerControl.Pc.PlayerRigid.position;
        v_oldPlayerPos.y = 0.5f;
        PlayerControl.Pc.PlayerRigid.position = v_oldPlayerPos;

        //移除以前次数的Boss
        RemoveBossSence();

        //根据场景不同 产生不同的Boss
        string v_str_Info = SceneControl.Instance.CurSceneName;
        int nSceneIndex = ConfigGenetic.GetInstance().GetSceneIndex(v_str_Info);
        // Every branch adds BossViewAnJieBack, so the scene index does not change which view is
        // chosen.
        switch (nSceneIndex)
        {
            //暗街场景
            case 0:
                m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
            //大桥场景
            case 1:
		     	 m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
            //山区 场景
            case 2:
                m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
            //废弃工厂
            case 3:
		     	m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
            //墓地场景
            case 4:
				m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
            //自定义场景 作为开始场景
            default:
                m_bossView = gameObject.AddComponent<BossViewAnJieBack>();
                break;
        }

        Game.GetInstance().moveSpeedState.isLockForward_b = false;
        Game.GetInstance().moveSpeedState.isBossBlockLock_b = true;
    }

    public void RemoveBossSence()
    {
        Game.GetInstance().moveSpeedState.isBossBlockLock_b = false;

        // Only an existing view is torn down. It is asked to remove its boss before the component
        // itself is destroyed.
        if (null != m_bossView)
        {
            m_bossView.RemoveBoss();
            GameObject.Destroy(m_bossView);
            m_bossView = null;
            m_tfBossHand = null;
            InitBossData();
        }
    }

    //死亡再次挑战 Boss系统 运用
    public void ReviveOnBossFight()
    {
        CreateBossSence();
    }

    //开发者获取 Boss信息用
    public BossViewBase GetBossView()
    {
        return m_bossView;
    }

    /// <summary>
    /// Needs a view created by CreateBossSence and throws if there is none.
    /// </summary>
    public BossItemBase GetBossItem()
    {
        return m_bossView.GetBossItem();
    }
    
    public Transform GetBossHandBone()
    {
        // Walks the listed bone path one child at a time from the boss item's transform and caches
        // the result. If any name is missing, it logs and stops with null, so the cache stays
        // empty and the walk is retried on the next call.
        if(m_tfBossHand == null)
        {
            Transform v_tfBone = null;
            string[] arList = new string[]{ "Bip002",///boss下层 根节点
             "Bip001 Pelvis001", //boss下层 根脊椎骨
             "Bip001 Spine002", //boss下层 中脊椎骨
             "Bip001 Spine003", //boss下层 上脊椎骨
            "Bip001 Neck001",//boss下层 颈部骨
            "Bip001 L Clavicle001",//boss下层 左锁骨
            "Bip001 L UpperArm001",//boss下层 左肩关节
            "Bip001 L Forearm001", //boss下层 左肘关节
            "Bip001 L Hand001", //boss下层 左手腕
            "Bip001 L Finger012" //boss下层 左手最后一个骨块
        };

            int nMax = arList.Length;
            for (int i = 0; i < nMax; ++i)
            {
                if (v_tfBone == null)
                {
                    v_tfBone = m_bossView.GetBossItem().transform.Find(arList[i]);
                }
                else
                {
                    v_tfBone = v_tfBone.Find(arList[i]);
                }

                if (v_tfBone == null)
                {
                    Debug.Log("GetBossHandBone is error");
                    break;
                }
            }

            m_tfBossHand = v_tfBone;
        }

        return m_tfBossHand;
    }
}
