/*
 * Runs the in-game HUD. Awake publishes the panel as Msp and sends the boss-coming banner off
 * screen. The Start coroutine finds the labels, sprites, tweens and pause button, then waits one
 * frame before recording the star position and layer and showing the level value. Game code then
 * calls the Show methods to push score, stars, item time and level from the Game singleton.
 * Effects are timed by named coroutines, and the boss flash overlay is loaded once and faded in
 * and out with Invoke.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Baba/UI/Panel/MainScenePanel")]
/// <summary>
/// 场景UI主界面，实时获取游戏数据
/// </summary>
public class MainScenePanel : PanelBase
{
    public static MainScenePanel Msp;

    /// <summary>
    /// Shows the summed level value; it also parents the two particle effects added by ShowNaeDb.
    /// </summary>
    UILabel naeDb;

    UIPlayTween tweenNaeDb;

    /// <summary>
    /// Its fillAmount shows progress from the current level's lower total toward the next one, as
    /// computed by getNaeDb.
    /// </summary>
    UISprite coolingSpr;

    UILabel curScore;

    UILabel curStar;

    UIPlayTween tweenStar;
    
    UISprite doubleStar_spr;

    UIButton pauseBtn;

    UISprite itemFlag;

    UISprite itemIco;

    UISlider itemTime;

    /// <summary>
    /// Holds at most one Effect_UIlizi instance; it is destroyed and cleared on replacement, after
    /// four seconds, or on deactivation.
    /// </summary>
    GameObject naeBroadEff_part;
    GameObject doubleStarEff_part;

    TweenPosition bossComing;

    UIPlayTween passUsBy;

    GameObject m_goBossFlash;
    /// <summary>
    /// Remembers whether the last flash entered or left the boss fight, for OnAfterBossFlashScreen
    /// two seconds later.
    /// </summary>
    bool m_bEnterBossFalsh; 

    /// <summary>
    /// Stays at its default until the frame after Start begins, unlike StarAnchorPos, which is read
    /// before the wait.
    /// </summary>
    public Vector3 StarPos { get; private set; }
    public Vector3 StarAnchorPos { get; private set; }

    public int UILayer { get; private set; }

    public Camera NguiCamera { get; set; }
	// Use this for initialization
	void Awake () 
	{
        Msp = this;

        bossComing = transform.Find("BossComing").GetComponent<TweenPosition>();

        // Playing the leave tween from x 0 to -1000 moves the banner off screen at load.
        ShowBossComing(false);
    }

	IEnumerator Start()
	{
        //UI NeedRunDist
        naeDb = transform.FindChild("ScoreMultiBg/NaeDbLabel").GetComponent<UILabel>();
        tweenNaeDb = naeDb.GetComponent<UIPlayTween>();

        coolingSpr = transform.FindChild("ScoreMultiBg/CoolingSpr").GetComponent<UISprite>();

        //UI ScoreLabel
        curScore = transform.FindChild("ScoreLabel").GetComponent<UILabel>();

        //UI Double_Stars
        doubleStar_spr = transform.FindChild("StarBg/Double_spr").GetComponent<UISprite>();
        doubleStar_spr.gameObject.SetActive(false);
        doubleStarEff_part = transform.FindChild("StarBg/UI_effect02").gameObject;
        doubleStarEff_part.gameObject.SetActive(false);

        //UI StarLabel
        Transform star = transform.FindChild("StarBg/StarLabel");
        curStar = star.GetComponent<UILabel>();

        tweenStar = star.GetComponent<UIPlayTween>();

        StarAnchorPos = star.FindChild("Anchor").position;

        //UI PauseButton
        pauseBtn = transform.FindChild("PauseBtn").GetComponent<UIButton>();
        EventDelegate.Add(pauseBtn.onClick, PlayerControl.Pc.PauseEvent);

        //Item快捷显示
        itemFlag = transform.Find("ItemSprite").GetComponent<UISprite>();
        itemIco = transform.Find("ItemSprite/ItemIco").GetComponent<UISprite>();
        itemTime = transform.Find("ItemSprite/ItemLine").GetComponent<UISlider>();
        
        // 跨服超越排名图标
        passUsBy = transform.FindChild("passUsBy").GetComponent<UIPlayTween>();
        
        NguiCamera = NGUITools.FindCameraForLayer(gameObject.layer);

        // Everything after this runs on the next frame, so StarPos, UILayer and the level label
        // keep their defaults until then.
        yield return 0;

        StarPos = star.position;

        UILayer = gameObject.layer;

        // false shows the value without loading the two particle effects.
        ShowNaeDb(false);

	}

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        doubleStarEff_part.gameObject.SetActive(false);

        DestoryEffect(naeBroadEff_part);

        // The field is cleared here because DestoryEffect only nulls its own parameter.
        naeBroadEff_part = null;

        base.deactivePanel();
    }

    public void ShowBossComing(bool showFlag)
    {
        if(showFlag == true)
        {
            // Entering slides from x 1000 to 0, leaving from 0 to -1000; both reset and play
            // forward, so the banner always moves left.
            bossComing.from.x = 1000;
            bossComing.to.x = 0;
            bossComing.ResetToBeginning();
            bossComing.PlayForward();
        }
        else
        {
            bossComing.from.x = 0;
            bossComing.to.x = -1000;
            bossComing.ResetToBeginning();
            bossComing.PlayForward();
        }
    }
    /// <summary>
    /// 播放你已经被超越的文字动画  :跨服超越排名图标
    /// </summary>
    public void PassUsByPlay()
    {
        passUsBy.Play(true);
    }
    /// <summary>
    /// 清楚粒子   
    /// </summary>
    public void ClearAllParticlaeEffect()
    {
        // Looks only for the two effect children ShowNaeDb creates under the label; a missing one
        // is skipped.
        Transform[] particleTrans = new Transform[2];

        particleTrans[0] = naeDb.gameObject.transform.FindChild("Effects-naejiangli1");
        particleTrans[1] = naeDb.gameObject.transform.FindChild("Effects-naejiangli2");

        for (int i = 0; i < particleTrans.Length; i++)
        {
            if (null != particleTrans[i])
                SceneControl.Instance.UnLoadParticeResEffect(particleTrans[i].gameObject, particleTrans[i].name);
        }
    }

    /// <summary>
    /// 添加动态粒子加载效果
    /// </summary>
    public void addFixNaeDbWithEffect()
    {
        string addr = "effect";
        string name = "Effect_UIlizi";
        ResourceHelper.Instantiate(addr + "/" + name, addr + "/" + name, (string keyStr, UnityEngine.Object objRes) =>
        {
            // Any earlier effect is destroyed first, so repeated calls leave a single copy.
            DestoryEffect(naeBroadEff_part);
            naeBroadEff_part = Instantiate(objRes) as GameObject;

            Transform naeBroadEff_transform = naeBroadEff_part.transform;

            Transform parent_transform = naeDb.gameObject.transform.parent;

            naeBroadEff_transform.parent = parent_transform;

            naeBroadEff_transform.localPosition = new Vector3(-4.9f, 4.12f, 0);

            naeBroadEff_transform.localEulerAngles = Vector3.zero;

            naeBroadEff_transform.localScale = new Vector3(1, 1, 1);

            naeBroadEff_part.layer = LayerMask.NameToLayer("2D UI");

            // The coroutine is stopped by name before restarting, so the newest effect gets a full
            // four seconds.
            StopCoroutine("NaeBroadEffectDestory");
            StartCoroutine("NaeBroadEffectDestory");
        }, true, false);
    }

    /// <summary>
    /// 超级星星道具,持续7s
    /// </summary>
    public void DoubleStarWithEffect()
    {
        doubleStarEff_part.SetActive(true);

		// Restarting the named coroutine means a second pickup ends the effect seven seconds after
		// that pickup, not the first.
		StopCoroutine("DoubleStarEffectStop");

        StartCoroutine("DoubleStarEffectStop");
    }


    /// <summary>
    /// 添加NaeBroad的特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator NaeBroadEffectDestory()
    {
        yield return new WaitForSeconds(4);

        DestoryEffect(naeBroadEff_part);

        naeBroadEff_part = null;
    }

    private void DestoryEffect(GameObject obj)
    {
        if (obj)
        {
            Destroy(obj);

            // This nulls only the local copy; callers clear their own fields afterwards.
            obj = null;
        }
    }

    private IEnumerator DoubleStarEffectStop()
    {
        yield return new WaitForSeconds(7);

        if (doubleStar_spr)
        {
			// Only the effect object is hidden; doubleStar_spr, shown by ShowDoubleSatrSpr, stays
			// active.
			doubleStarEff_part.SetActive(false);
        }
    }

    /// <summary>
    /// 显示留念值
    /// </summary>
    /// <param name="isShowEffect_b"></param>
    public void ShowNaeDb(bool isShowEffect_b = true)
    {
		int left_n = 0;
		int max_n = 1;
		
        // The previous level is kept so a rise can trigger the label tween below.
        int temNaeDb_n = Game.GetInstance().CasualNaeDb;

		int CurID_n		= getNaeDb(Game.GetInstance().CasualNae, ref left_n, ref max_n);
		
        Game.GetInstance().CasualNaeDb = CurID_n;

        // The label shows the fixed part, the casual level and the bonus together; for example 2 +
        // 3 + 1 shows 6.
        int showNaeDb_n = Game.GetInstance().FixedNaeDb + Game.GetInstance().CasualNaeDb + Game.GetInstance().FixedNaeDbUp_n;

        if (isShowEffect_b)
        {
            string addr = "effect";

            // Each call with effects loads a new pair under the label.
            GameObject nae_b = SceneControl.Instance.LoadParticeResEffect(addr, "Effects-naejiangli1");

            GameObject nae_pg = SceneControl.Instance.LoadParticeResEffect(addr, "Effects-naejiangli2");

            Transform nae_trans_b = nae_b.transform;

            Transform nae_trans_pg = nae_pg.transform;

            Transform parent_transform = naeDb.gameObject.transform;

            nae_trans_b.parent = parent_transform;

            nae_trans_pg.parent = parent_transform;

            Vector3 nae_pos = new Vector3(25, -125, 0);

            nae_trans_b.localPosition = nae_pos;

            nae_trans_pg.localPosition = nae_pos;

            nae_b.layer = LayerMask.NameToLayer("2D UI");

            nae_pg.layer = LayerMask.NameToLayer("2D UI");
        }

        naeDb.text = showNaeDb_n.ToString();

		// Plays when the level rose or the previous level was below 1: 0 to 0 plays, 2 to 2 does
		// not.
		if (temNaeDb_n < CurID_n || temNaeDb_n < 1)
		{
            tweenNaeDb.Play(true);
        }

		//cooling
		coolingSpr.fillAmount = left_n * 1.0f / max_n;

    }

	/// <summary>
	///放入的留念数量转换为留念等级
	/// </summary>
	int getNaeDb(int temNae_n, ref int left_n, ref int max_n){
        // Finds the first attrList entry whose total exceeds the count. With totals 10, 30 and 60,
        // a count of 25 matches index 1, giving max 30 - 10 = 20, left 25 - 10 = 15 and level 0. A
        // count of 35 matches index 2 and returns level 1.
        left_n = 0;

		max_n = 1;

		// A count of zero or less gives level 0 with left 0 over max 1, an empty bar.
		if(temNae_n <= 0)
			return 0;

		int temmaxlevel_n = TempNeManager.instance.attrList.Length;

        for (int i = 0; i < temmaxlevel_n; ++i)
        {
			if(temNae_n<TempNeManager.instance.attrList[i].total)
			{
				max_n = TempNeManager.instance.attrList[i].add_num;
				if(i>=1)
				{
					max_n	= TempNeManager.instance.attrList[i].total-TempNeManager.instance.attrList[i-1].total;
					left_n	= temNae_n - TempNeManager.instance.attrList[i-1].total;
				}
                // Below the first total this returns 0, as for no count, with left 0 of add_num.
                return i > 0 ? i - 1 : 0;
			}
        }

        // Past the last total the level equals the entry count, and left 1 over max 1 fills the
        // bar.
        left_n = 1;

		return temmaxlevel_n;
	}

	//将留念的原始值 转换为程序中可以计算的结果
	int getNaeDbRule(int temNaeDb_n)
	{
		int GetNaeDb_n = (int)(1 * temNaeDb_n + 0.5f);
		
		return GetNaeDb_n;	
	}

    /// <summary>
    /// 显示当前的分数
    /// </summary>
    public void ShowCurScore()
    {
		// f0 formats the score with no decimal places.
		curScore.text = Game.GetInstance().CurrantScore.ToString("f0");;
    }

    /// <summary>
    /// 显示当前的星星
    /// </summary>
    /// <param name="showNum_n"></param>
    public void ShowCurStar(int showNum_n)
    {
        int tem_Num_n = showNum_n;
        // A negative argument such as -1 falls back to Game's current star count.
        if (showNum_n < 0)
        {
            tem_Num_n = (int)Game.GetInstance().CurrantStar;
        }
        curStar.text = tem_Num_n.ToString();
        tweenStar.Play(true);
    }

    /// <summary>
    /// 显示双倍星星图标 超时空道具
    /// </summary>
    public void ShowDoubleSatrSpr()
    {
        doubleStar_spr.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示当前道具
    /// </summary>
    public void ShowItem(PropsState pState, float iTime)
    {
        // iTime doubles as the slider fraction; 0 or less hides the item strip.
        if (iTime > 0)
        {
            itemFlag.gameObject.SetActive(true);
            itemTime.value = iTime;

            // The icon is chosen only at a full bar, so it is set when the item starts and kept as
            // the value drains below 1.
            if (iTime >= 1)
            {
                switch (pState)
                {
                    // None and unlisted states keep the last icon.
                    case PropsState.None:
                        break;
                    case PropsState.Fly:
                        itemIco.spriteName = "uiItem_ico_haimi";
                        break;
                    case PropsState.Resist:
                        itemIco.spriteName = "uiItem_ico_jiaoshouerzi";
                        break;
                    case PropsState.Attack:
                        itemIco.spriteName = "uiItem_ico_shitou";
                        break;
                    case PropsState.SurperMan:
                        itemIco.spriteName = "uiItem_ico_anjila";
                        break;
                    case PropsState.AbsorbStars:
                        itemIco.spriteName = "uiItem_ico_tiantian";
                        break;
                    case PropsState.DoubleStars:
                        itemIco.spriteName = "uiItem_ico_sendie";
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            itemFlag.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// UI全屏动画接口 true：进入BOSS战C false：离开BOSS战
    /// </summary>
    public void OnBeginBossFlashScreen(bool b_enter,bool isBossBlock_b = true)
    {
        m_bEnterBossFalsh = b_enter;
        // The overlay is created once and reused by later calls.
        if (m_goBossFlash == null)
        {
            string str_itemName = "BossFlashPanel";

            ResourceHelper.Instantiate(str_itemName, "Panel/" + str_itemName, (string name, UnityEngine.Object obj) =>
            {
                m_goBossFlash = GameObject.Instantiate(obj) as GameObject;

                m_goBossFlash.transform.parent = transform;

                Vector3 pos = m_goBossFlash.transform.position;

                // The world position and lossy scale from instantiation are reapplied as local
                // values after parenting.
                m_goBossFlash.transform.localPosition = pos;

                Vector3 scale = m_goBossFlash.transform.lossyScale;

                m_goBossFlash.transform.localScale = scale;
                
                m_goBossFlash.transform.name = str_itemName;
            }, true, false);
        }
        // m_goBossFlash must exist by now, so on the first call the load callback has to have
        // already run.
        TweenAlpha ta = m_goBossFlash.transform.Find("Texture").GetComponent<TweenAlpha>();
        ta.PlayForward();
        // With the boss flag, the battle state switches after two seconds and then the overlay
        // fades out; otherwise only the fade-out runs.
        if(isBossBlock_b)
        {
            Invoke("OnAfterBossFlashScreen", 2.0f);
            return;
        }
        Invoke("FateOutFlashScreen", 2.0f);
    }

    public void OnAfterBossFlashScreen()
    {
        if (m_bEnterBossFalsh)
        {          
            SceneControl.Instance.BattleBossEnter();
        }
        else
        {
            SceneControl.Instance.BattleBossExit();
        }
        FateOutFlashScreen();
    }

    private void FateOutFlashScreen()
    {
        // Nothing fades if the overlay was never created.
        if (m_goBossFlash != null)
        {
            TweenAlpha ta = m_goBossFlash.transform.Find("Texture").GetComponent<TweenAlpha>();
            ta.PlayReverse();
        }
    }
}
