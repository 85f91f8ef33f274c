/*
 * Drives the AnJie boss: it takes HP damage, alternates two attack patterns that place warning
 * markers for obstacle waves, and plays a timed death sequence. Waves loop with BossControl:
 * CreateObstacleInvoke passes a BossObstacleInfo array to CreateAllObstacles, which shows the
 * markers and, after a delay, calls CreateObstacleInvoke again. Death clears obstacles, enables
 * the boss_end child and slows the boss. It then turns the boss and the player, followed by a
 * two-step camera swing chained through iTween callbacks.
 */
using UnityEngine;
using System.Collections;

public class BossItemAnJie : BossItemBase {

	/// <summary>
	/// Latest wave from CreateAllObstacles, read later by CreateObstacleItem.
	/// </summary>
	BossObstacleInfo[] m_groObstacleInfo;
	bool m_bHaveOneAttack = false;

	protected BossAttackMoveHorizontal m_horizontalInfo;//水平方向移动 信息

	/// <summary>
	/// Counts waves so CreateAllObstacles can alternate between its two patterns.
	/// </summary>
	private int m_nAttackCount = 0;
	// Use this for initialization
	public override void Awake()
	{
		base.Awake ();

		m_horizontalInfo = new BossAttackMoveHorizontal ();

		// Full HP is 10. OnMissHp reports m_fHP / m_fAllHP to the HP bar.
		m_fAllHP = 10;
        m_fHP = m_fAllHP;
	}

	public override void Start()
	{
		base.Start ();

        // Requires a child named bossHP.
        m_goHp = transform.Find("bossHP").gameObject;
	}

	public override void PlayDieAnimation()
	{
		base.PlayDieAnimation ();
		Music.GetInstance().Stop(Music.MusicType.Bossrun);
        Sound.getInstance().Play("voice_bosscar_broke", 1f, false, true);
		OnDieDo ();
        // Death audio chain: the car stop sound plays 1 s later, the boss voice 2 s after that,
        // and the back music 3 s after that, 6 s in all.
        Invoke("PlaySound1", 1f);
	}
    public void PlaySound1()
    {
        Sound.getInstance().Play("voice_bosscar_stop", 1f, false, true);
        Invoke("PlaySound2", 2f);
    }
    public void PlaySound2()
    {
        Sound.getInstance().Play("voice_anjie_die", 1f, false, true);
        Invoke("PlayBackMusic", 3f);
    }
    public void PlayBackMusic()
    {
        Music.GetInstance().Stop(Music.MusicType.Boss);
        Music.GetInstance().Play(Music.MusicType.Back);
    }

    //死亡之后逻辑处理
    void OnDieDo()
    {
		BossObstacleManager.GetIntance().RemoveAllObstacle();

        GameObject t_bossEnd = transform.Find("boss_end").gameObject;
        t_bossEnd.SetActive(true);
        // Speed drops to 60%, and the turn in OnBossTrunToRight reads this reduced value.
        m_fMoveSpeed = m_fMoveSpeed * 0.6f;

        CreateSmokeEffect();

        CreateExplosionEffect();

        //Boss转身逻辑
        OnBossTrunToRight();
        //player 转身
        InvokeRepeating("OnPlayerTrunToLeft", 0f, 0.2f);

    }

	protected override float BossItemMoving ()
	{
		float res = base.BossItemMoving ();
		// The horizontal slide is stepped only on frames where the base movement returned a
		// non-zero value.
		if (res != 0) {
			if (m_horizontalInfo != null) {
				m_horizontalInfo.OnMoveHorizontal (transform);
			}
		}
		return res;
	}

	protected override void OnMissHp (float f_missHp)
	{
		m_fHP -= f_missHp;
		// HP is clamped at 0 before the bar update, so a hit of 3 on 10 HP shows 0.7 and an
		// overkill shows 0.
		if (m_fHP < 0) {
			m_fHP = 0;
		}
        BossHP.getInstance.updateHP(m_fHP / m_fAllHP);
		if (m_fHP <= 0) {
            
            SetHpBarVisible(false);
			PlayDieAnimation ();
		}
	}

	public override void CreateAllObstacles (BossObstacleInfo[] g_allInfo)
	{
		m_groObstacleInfo = g_allInfo;
		int nLen = m_groObstacleInfo.Length;
		//移动小怪->产生障碍物 ， 静态小怪->产生障碍物
		m_nAttackCount++;
		if (m_nAttackCount % 2 == 0)
        {
            Invoke ("CreateObstacleItem", 1.1f);
			Invoke ("OnAttackMoveMid", 4.5f);
		} 
		else 
        {
			OnRandAttackMoveLR(AnimManagerBase.EnAnimState.Attack_2);
		}

	}

	//移动小怪 攻击方式
	void OnRandAttackMoveLR(AnimManagerBase.EnAnimState en_attack)
	{
		// If a slide is already running, this returns before anything is scheduled, so the wave
		// makes no markers and requests no next wave.
		if (m_horizontalInfo.m_bMoving)
			return;
		//水平方向 移动速度
		float n_speed = 0.5f;
		// nRand is 0..99: 0..50 slides left and 51..99 slides right.
		int nRand = Random.Range (0, 100);
		//随机出水平方向移动障碍
		if (nRand <= 50)
        {
			m_horizontalInfo.OnBeginMoveToLeft (transform.position.x, n_speed);
			m_animManager.Play (AnimManagerBase.EnAnimState.MoveLeft, 0f);
		}else {
			m_horizontalInfo.OnBeginMoveToRight (transform.position.x, n_speed);
			m_animManager.Play (AnimManagerBase.EnAnimState.MoveRight, 0f);
		}

        //播放攻击动作
        m_animManager.PlayFadeQueue(AnimManagerBase.EnAnimState.None, en_attack, 1f);
		m_animManager.PlayFadeQueue(AnimManagerBase.EnAnimState.None, AnimManagerBase.EnAnimState.Stand, 1f);
        Invoke("OnBeginCreateAllObstacles", 1f);
	}

	void OnBeginCreateAllObstacles()
	{
		CreateObstacleItem ();
		BossControl.BC.CreateObstacleInvoke ();
	}

	void CreateObstacleItem()
	{
		if (BossControl.BC.m_bIsEnd)
			return;
		int nLen = m_groObstacleInfo.Length;
        float t_PromptTime = 1.5f;
		for(int i = 0; i < nLen; ++i)
		{
            // The delay accumulates, so for three obstacles it is 1.5, 2.3 and 3.9 s.
            t_PromptTime = t_PromptTime + i * 0.8f;

            // Packed as x = lane, y = prompt delay and z = born distance, then passed with the
            // boss position to SetBornPos.
            Vector3 v_posInfo = new Vector3((float)(m_groObstacleInfo[i].m_nRoadIndex),
                 t_PromptTime ,(float)(m_groObstacleInfo[i].m_nBornDis) );
            // BOOM and DOG get the warning marker and PILLAR gets the death marker. Any other
            // kind, such as RED_DOG, gets no marker.
            if (m_groObstacleInfo[i].m_obstacleKind == BossObstacleKind.BOOM)
            {
				CreateWarnTargetUI(m_groObstacleInfo[i].m_obstacleKind, v_posInfo);
            }
            else if(m_groObstacleInfo[i].m_obstacleKind == BossObstacleKind.DOG)
            {
				CreateWarnTargetUI(m_groObstacleInfo[i].m_obstacleKind, v_posInfo);
			}
            else if(m_groObstacleInfo[i].m_obstacleKind == BossObstacleKind.PILLAR)
            {
				CreateDeathTargetUI (m_groObstacleInfo [i].m_obstacleKind, v_posInfo);
			}
		}
	}



	void OnAttackMoveMid()
	{
		// Skipped once the fight has ended, without horizontal info, or mid-slide. Otherwise it
		// plays the slide toward x = 0 from the current side and requests the next wave.
		if (BossControl.BC.m_bIsEnd)
			return;
		if (m_horizontalInfo == null)
			return;
		if (m_horizontalInfo.m_bMoving)
			return;

		//水平方向移动回到中间
		float x = transform.position.x;

		//播放移动动画
		if (x < 0) {
			m_animManager.PlayFadeQueue (AnimManagerBase.EnAnimState.MoveRight, AnimManagerBase.EnAnimState.Stand,1f);
		} else {
			m_animManager.PlayFadeQueue (AnimManagerBase.EnAnimState.MoveLeft, AnimManagerBase.EnAnimState.Stand,1f);
		}
		float n_speed = 0.5f;
		m_horizontalInfo.OnBeginMoveToMid (x, n_speed);
		//产生障碍
		BossControl.BC.CreateObstacleInvoke ();

	}

    void CreateDeathTargetUI(BossObstacleKind en_kind, Vector3 v3_posInfo)
    {
        string str_UIName = "target";
        string strBundleName = "models/" + str_UIName;
        // The callback reads transform.position when it runs, not when the load was requested.
        onLoaded onload = delegate(string name, UnityEngine.Object res)
        {
            GameObject obj = Instantiate(res) as GameObject;
            obj.transform.name = str_UIName;
            BossTarget script = obj.transform.GetComponent<BossTarget>();

            //初始化数据
            script.SetObstacleKind(en_kind);
            script.SetBornPos(transform.position, v3_posInfo);
        };
        // The same string serves as both asset name and bundle name.
        ResourceHelper.Instantiate(strBundleName, strBundleName, onload);
    }

    void CreateWarnTargetUI(BossObstacleKind en_kind, Vector3 v3_posInfo)
    {
        string str_UIName = "target_light";
        string strBundleName = "models/" + str_UIName;
        onLoaded onload = delegate(string name, UnityEngine.Object res)
        {
            GameObject obj = Instantiate(res) as GameObject;
            obj.transform.name = str_UIName;
            BossTarget script = obj.transform.GetComponent<BossTarget>();

            //初始化数据
            script.SetObstacleKind(en_kind);
            script.SetBornPos(transform.position, v3_posInfo);
        };
        ResourceHelper.Instantiate(strBundleName, strBundleName, onload);
    }

    //boss方面旋转到右边 汽车墙不能移动
    //boss 移动
    //player 旋转
    //player 转身
    //camera 转身
    //场景 方向调整回来
    //重置player位置

    //小怪方面旋转到右边 汽车墙不能移动
    void OnBossTrunToRight()
    {
        //boss旋转的轨迹 曲线
        iTween.Stop(gameObject);
        // Stops any running tween, then moves to local x 1 at the current, already reduced speed
        // with linear easing.
        Hashtable table = new Hashtable();
        table.Add("x", 1f);
        table.Add("speed", m_fMoveSpeed);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("islocal", true);
        iTween.MoveTo(gameObject, table);//MoveBy
    }


    //player 转身
    void OnPlayerTrunToLeft()
    {
        // Polled every 0.2 s from OnDieDo. It nudges the player left until RelativeAxis reaches -1
        // or less, then stops the polling and starts the camera swing.
        if (PlayerControl.Pc.RelativeAxis <= -1f)
        {
            CancelInvoke("OnPlayerTrunToLeft");
            OnMovePlayerCameraMid();
        }
        else
        {
            PlayerControl.Pc.MoveHorizonalActionEvent(true);
        }
    }

    //相机对着人围着转
    //mainCam从当前位置转到 (-2.91 2.38 -0.3) 角度到 (5.63 71.52 22.16) 时间2
    void OnMovePlayerCameraMid()
    {
        float t_time = 2;
        Transform t_camAnchor = PlayerControl.Pc.GetCameraAnchor();
        Vector3 pos = new Vector3(-2.91f, 2.38f, -0.3f);
        Hashtable table = new Hashtable();
        table.Add("position", pos);
        table.Add("time", t_time);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(t_camAnchor.gameObject, table);

        Vector3 t_angle = new Vector3(5.63f, 71.52f, 22.16f);
        Hashtable t_table = new Hashtable();
        t_table.Add("rotation", t_angle);
        t_table.Add("time", t_time);
        t_table.Add("islocal", true);
        t_table.Add("easetype", iTween.EaseType.linear);
        // The second camera step, OnMovePlayerCameraEnd, starts when this rotation completes. Both
        // steps take 2 s.
        t_table.Add("oncomplete", "OnMovePlayerCameraEnd");
        t_table.Add("oncompletetarget", gameObject);
        iTween.RotateTo(t_camAnchor.gameObject, t_table);
    }

    //相机对着人围着转
    //mainCam从当前位置转到 (-0.56 0.5 5.4) 角度到 (-22.36 165.79 5.5) 时间2
    void OnMovePlayerCameraEnd()
    {
        float t_time = 2;
        Transform t_camAnchor = PlayerControl.Pc.GetCameraAnchor();
        Vector3 pos = new Vector3(-0.56f, 0.5f, 5.4f);
        Hashtable table = new Hashtable();
        table.Add("position", pos);
        table.Add("time", t_time);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(t_camAnchor.gameObject, table);

        Vector3 t_angle = new Vector3(-22.36f, 165.79f, 5.5f);
        Hashtable t_table = new Hashtable();
        t_table.Add("rotation", t_angle);
        t_table.Add("time", t_time);
        t_table.Add("islocal", true);
        t_table.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(t_camAnchor.gameObject, t_table);
    }

    //删除爆炸特效
    void RemoveExplosionEffect()
    {
        string t_ExplosionName = "Explo_lianxu";
        // Removes the named child effect if it is present and does nothing if it is missing.
        Transform t_BigExplo = transform.Find(t_ExplosionName);
        if (null != t_BigExplo)
        {
            Destroy(t_BigExplo.gameObject);
        }
    }

    //播放第一个攻击音效
    void OnPlayFristAttackSound()
    {
        // Plays only once per boss instance.
        if (!m_bHaveOneAttack)
        {
            m_bHaveOneAttack = true;
            Sound.getInstance().Play("voice_shexianggou", 1f, false, true);
        }
    }

}
