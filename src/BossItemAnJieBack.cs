/*
 * A boss that stays in place with 7 HP and spawns dogs and red dogs ahead of itself from an
 * obstacle list. After each batch it asks BossControl to schedule the next one. Hits lower HP
 * through OnMissHp. At zero, PlayDieAnimation clears all obstacles and starts a timed chain of
 * Invoke calls: a sound at 1s, the end object and effects at 1.5s, another sound at 3s, and a
 * music switch at 6s.
 */
using UnityEngine;

public class BossItemAnJieBack : BossItemBase
{

	public override void Awake ()
	{
		base.Awake ();
		// m_fAllHP is the divisor for the HP bar fraction in OnMissHp, so it must be non-zero. HP
		// starts full.
		m_fAllHP = 7;
		m_fHP = m_fAllHP;
	}

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
		// This overrides the game speed that base.Start just set. BossItemMoving therefore adds no
		// z distance for this boss while the speed stays zero.
		m_fMoveSpeed = 0;
		// The prefab needs a direct child named "bossHP". If Find returns null, .gameObject
		// throws.
		m_goHp = base.transform.Find ("bossHP").gameObject;
		m_goHp.transform.localScale = new Vector3 (2.68f, 0.401f, 2.68f);
	}

	//如果机关的数量超过一定的数量，则值生成所有的障碍物
	public override void CreateAllObstacles (BossObstacleInfo[] g_allInfo)
	{
		// Once the boss has ended, nothing is spawned and no next batch is scheduled, so the spawn
		// loop stops here.
		if (BossControl.BC.m_bIsEnd) {
			return;
		}
		
		int arrayCount = g_allInfo.Length;
		for (int i = 0; i < arrayCount; i++) {
			// Worked example: m_nBornDis 2 gives posZ -6. SetBornPos subtracts z, so the dog
			// appears 6 units ahead of the boss in +z, 1 unit higher, with x equal to the road
			// index.
			float posZ = (g_allInfo[i].m_nBornDis + 4) * (-1);
			Vector3 posInfo = new Vector3 ((float)g_allInfo[i].m_nRoadIndex, 1, posZ);
			// Only DOG and RED_DOG entries spawn anything here. BOOM, PILLAR and NODE entries are
			// skipped.
			if (g_allInfo[i].m_obstacleKind == BossObstacleKind.DOG) {
				this.CreateOneDog (posInfo);
			} else if (g_allInfo[i].m_obstacleKind == BossObstacleKind.RED_DOG) {
				this.CreateOneRedDog (posInfo);
			}
		}

		// The next batch is requested 3.5 seconds later, even when the list was empty.
		this.Invoke ("OnBeginCreateNextObstacles", 3.5f);	
	}

	private void OnBeginCreateNextObstacles ()
	{
		BossControl.BC.CreateObstacleInvoke ();
	}

	/// <summary>
	/// This override loads the dog model, attaches BossAnJieDog, places it relative to the boss and
	/// turns it by 180. It attaches no target marker, and it adds an aiming effect as a child.
	/// </summary>
	public override void CreateOneDog (Vector3 v3_posInfo, BossTarget targer = null)
	{
		string str_dogName = "player_boss_dog";
		string str_dogPathName = "models/Boss/" + str_dogName;	
		BossAnJieDog obstacle = null;
	
		//小狗被击之后，停止移动
		ResourceHelper.Instantiate (str_dogPathName, str_dogPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_dogName;
			BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			
			obstacle = pillarObj.AddComponent<BossAnJieDog> ();
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			obstacle.SetDogFace(180.0f);
		}, true, false);

		//添加一个瞄准镜
		string str_effectName = "Effect_miaozhun";
		string str_effectPath = "effect/" + str_effectName;
		ResourceHelper.Instantiate (str_effectPath, str_effectPath, delegate(string name1, UnityEngine.Object res1) {
			GameObject pillarObj1 = Object.Instantiate (res1) as GameObject;
			pillarObj1.transform.name = str_effectName;
			// The effect is parented to the dog assigned inside the first load callback, so that
			// callback must have run before this one.
			pillarObj1.transform.parent = obstacle.transform;
			pillarObj1.transform.localPosition = new Vector3(0,0.6f,-0.3f);
		}, true, false);
	}
	
	/// <summary>
	/// Same as CreateOneDog but with the second dog model and BossRedDog. It turns the dog by 180
	/// and adds no aiming effect.
	/// </summary>
	public override void CreateOneRedDog (Vector3 v3_posInfo, BossTarget target = null)
	{
		string str_dogName = "player_boss_dog02";
		string str_dogPathName = "models/Boss/" + str_dogName;
	
		//小狗被击之后，停止移动
		ResourceHelper.Instantiate (str_dogPathName, str_dogPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_dogName;
			BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			
			BossRedDog obstacle = pillarObj.AddComponent<BossRedDog> ();
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			obstacle.SetDogFace(180.0f);
		}, true, false);
	}

	public override void PlayDieAnimation ()
	{
		// The base call queues Die_1 into Die_3 and sets BossControl.BC.m_bIsEnd. The queued Die_2
		// and Stand below follow that.
		base.PlayDieAnimation ();
		BossObstacleManager.GetIntance().RemoveAllObstacle();
		
		m_animManager.CrossFadeQueue(AnimManagerBase.EnAnimState.None, AnimManagerBase.EnAnimState.Die_2, 1.0f);
		m_animManager.CrossFadeQueue(AnimManagerBase.EnAnimState.None, AnimManagerBase.EnAnimState.Stand, 1.0f);
		Music.GetInstance().Stop(Music.MusicType.Bossrun);
	
		Sound.getInstance().Play("voice_bosscar_broke", 1, false, true);
		// Timeline from death: PlaySound1 at 1.0s, OnAddSpeedMove at 1.5s, then PlaySound1 and
		// PlaySound2 chain to PlaySound2 at 3.0s and PlayBackMusic at 6.0s.
		this.Invoke("OnAddSpeedMove", 1.5f);	
		this.Invoke("PlaySound1", 1.0f);
	}
		
	public void PlaySound1()
	{
		Sound.getInstance().Play("voice_bosscar_stop", 1, false, true);
		this.Invoke("PlaySound2", 2.0f);
	}
	
	
	public void PlaySound2()
	{
		Sound.getInstance().Play("voice_anjie_die", 1, false, true);
		this.Invoke("PlayBackMusic", 3.0f);
	}
	
	public void PlayBackMusic()
	{
		Music.GetInstance().Stop(Music.MusicType.Boss);
		Music.GetInstance().Play(Music.MusicType.Back);
	}
	
	private void OnAddSpeedMove ()
	{
		OnDieDo();
		// Scales whatever speed is current by 1.8. For example, 10 becomes 18.
		this.m_fMoveSpeed = this.m_fMoveSpeed * 1.8f;
	}
	
	private void OnDieDo ()
	{
		// The prefab needs a direct child named "boss_end". It is inactive until death.
		GameObject go_end = base.transform.Find ("boss_end").gameObject;
		go_end.SetActive (true);
		
		this.CreateSmokeEffect ();
		this.CreateExplosionEffect ();
	}
	
	protected override void CreateSmokeEffect ()
	{
		string str_smokeName = "Effects-yanwu";
		string str_smokePath = "effect/" + str_smokeName;
		ResourceHelper.Instantiate (str_smokeName, str_smokePath, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_smokeName;
			pillarObj.transform.parent = this.transform;
			// This override places the smoke at local z +2.3, where the base version uses -2.3.
			pillarObj.transform.localPosition = new Vector3 (-0.01f, 1.13f, 2.3f);
			pillarObj.transform.localEulerAngles = new Vector3 (-90.0f, 0.0f, 0.0f);
		}, true, false);
	}
	
	protected override void CreateExplosionEffect ()
	{
		string str_explosionName = "Explo_lianxu";
		string str_explosionPath = "effect/" + str_explosionName;	
		ResourceHelper.Instantiate (str_explosionName, str_explosionPath, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_explosionName;
			pillarObj.transform.parent = this.transform;
			pillarObj.transform.localPosition = new Vector3 (-0.01f, 1.13f, 2.3f);
			pillarObj.transform.localEulerAngles = new Vector3 (-90.0f, 0.0f, 0.0f);
		}, true, false);
		
		// RemoveExplosionEffect below runs 4 seconds after the explosion is requested.
		this.Invoke ("RemoveExplosionEffect", 4);
	}

	//删除爆炸特效
	private void RemoveExplosionEffect ()
	{
		// Finds a direct child by the name the load callback gave the effect. If the load has not
		// finished, nothing is destroyed.
		Transform t_BigExplo = base.transform.Find ("Explo_lianxu");
		if (null != t_BigExplo) {
			Destroy (t_BigExplo.gameObject);
		}
	}

	protected override void OnMissHp (float f_missHp)
	{
		m_fHP -= f_missHp;
		// Clamped at zero, so the bar fraction never goes negative. For example, HP 2 minus 3
		// gives 0, and the bar shows 0/7.
		if (m_fHP < 0) {
			m_fHP = 0;
		}
		
		BossHP.getInstance.updateHP (m_fHP / m_fAllHP);
		if (m_fHP <= 0) {
			this.SetHpBarVisible (false);
			PlayDieAnimation();
		}	
	}

	//获得boss受击打点
	public override Transform GetAttackBossTransform ()
	{
		// This boss is hit at "attack_poi_front" rather than the base "attack_poi" child.
		Transform tf_transform = base.transform.Find ("attack_poi_front");
		return tf_transform;
	}
}
