/*
 * Base MonoBehaviour shared by boss types. Awake adds an AnimManagerBase and sets animation wrap
 * modes. Start plays Stand and takes the game's move speed. While m_bMoving is set, Update
 * advances the boss along +z and adds the distance to BossControl.BC.m_fMoveDistance. Virtual
 * factory methods load obstacle prefabs through ResourceHelper, attach an obstacle component,
 * place it relative to the boss and register it with BossObstacleManager. Hits go through
 * PlayBehitAnim to the subclass's OnMissHp. The camera shake helpers tween the camera anchor's
 * local y with iTween, each step naming the next as its completion callback.
 */
using System;
using System.Collections;
using UnityEngine;

//所有boss都有的基本功能
public class BossItemBase : MonoBehaviour
{
	public EnBossKind m_bossKindItem {
		get;
		set;
	}


	/// <summary>
	/// The HP bar object may be unset; SetHpBarVisible checks for that.
	/// </summary>
	protected GameObject m_goHp {
		get;
		set;
	}

	//boss 的血量
	protected float m_fHP {
		get;
		set;
	}

	protected float m_fAllHP {
		get;
		set;
	}

	public AnimManagerBase m_animManager {
		get;
		set;
	}

	/// <summary>
	/// This gates movement in Update. Nothing in this class sets it.
	/// </summary>
	public bool m_bMoving {
		get;
		set;
	}

	/// <summary>
	/// Units per second along +z, applied in BossItemMoving.
	/// </summary>
	public float m_fMoveSpeed {
		get;
		set;
	}

	//boss抖动摄像机
	private bool m_bIsShackingCamera {
		get;
		set;
	}

	//记录摄像机的初始位置
	private Vector3 m_v3ShackInitPos {
		get;
		set;
	}

	public virtual void Awake()
	{
		// The animation manager is created here so Start, PlayDieAnimation and subclasses can use
		// it. Subclass overrides of Awake must call base.Awake first.
		m_animManager = this.gameObject.AddComponent<AnimManagerBase>();
		m_animManager.UpdateOneAnimMode (AnimManagerBase.EnAnimState.StandBy_1, WrapMode.Once);
		m_animManager.UpdateOneAnimMode (AnimManagerBase.EnAnimState.StandBy_2, WrapMode.Once);
		m_animManager.UpdateOneAnimMode (AnimManagerBase.EnAnimState.StandBy_3, WrapMode.Once);
		m_animManager.UpdateOneAnimMode (AnimManagerBase.EnAnimState.StandBy_4, WrapMode.Once);
		// Die_3 loops, so the death sequence queued in PlayDieAnimation ends in a repeating Die_3.
		m_animManager.UpdateOneAnimMode (AnimManagerBase.EnAnimState.Die_3, WrapMode.Loop);
		
		m_bIsShackingCamera = false;
		m_v3ShackInitPos = Vector3.zero;   
	} 

	//唱歌状态
	public virtual void Start ()
	{
		//初始状态为唱歌状态
		m_animManager.Play(AnimManagerBase.EnAnimState.Stand, 0);
		// The speed is read once at Start; later changes in game state are not picked up.
		m_fMoveSpeed = Game.GetInstance().moveSpeedState.getSpeed();
	}

	//boss 死亡动画
	public virtual void PlayDieAnimation ()
	{
		m_animManager.CrossFadeQueue(AnimManagerBase.EnAnimState.Die_1, AnimManagerBase.EnAnimState.Die_3, 1.0f);
		// Setting m_bIsEnd makes obstacles and target markers remove themselves in their Update
		// and stops further obstacle spawning.
		BossControl.BC.m_bIsEnd = true;
	}

	public virtual void Update ()
	{
		if (m_bMoving) {   // 移动 同时记录运动的距离
			float f_dis = BossItemMoving ();
			// For example, speed 10 and a 0.02 s frame add 0.2 to the shared distance.
			BossControl.BC.m_fMoveDistance += f_dis;
		}
	}

	//BOss move了多远
	protected virtual float BossItemMoving ()
	{
		float f_movedDis = 0;
		// There is no movement while player control is not updating or the player is dead. The
		// method then returns 0, so no distance is added.
		if ((PlayerControl.Pc.IsUpdate) && (Game.GetInstance ().playerState != PlayerState.Death)) {
			f_movedDis = m_fMoveSpeed * Time.deltaTime;
			
			Vector3 v3_pos = transform.position;
			v3_pos.z += f_movedDis;
			this.transform.position = v3_pos;
		}
		return f_movedDis;
	}

	public virtual void RemovBossItme ()
	{
		Destroy (this.gameObject);
	}

	//boss 受击动画
	public virtual void PlayBehitAnim (float f_missHp = 0)
	{
		//死亡状态，记录血量
		if(Game.GetInstance().playerState == PlayerState.Death)
		{
			// Returns before the hit animation and the HP loss.
			return;
		}
		
		// Plays Beaten_1, then falls back to Stand.
		m_animManager.CrossFadeQueue(AnimManagerBase.EnAnimState.Beaten_1, AnimManagerBase.EnAnimState.Stand, 1.0f);
		
		//降低血量
		OnMissHp(f_missHp);
	}

	//获得boss受击打点
	public virtual Vector3 GetAttackBossPoi ()
	{
		Vector3 v3_attackPoi = Vector3.zero;
		Transform tf_transform = this.GetAttackBossTransform ();
		// Throws if the attack point child is missing, since Find returns null.
		v3_attackPoi = tf_transform.position;
		return v3_attackPoi;
	}

	//获得boss受击打点
	public virtual Transform GetAttackBossTransform ()
	{
		Transform tf_transform = base.transform.Find ("attack_poi");
		return tf_transform;
	}

	public virtual void CreateOnePillar (Vector3 v3_posInfo, BossTarget targer = null)
	{
		string str_dogName = "block_D_anjiezhuzi";
		string str_dogPathName = "models/Boss/" + str_dogName;	
		
		ResourceHelper.Instantiate (str_dogPathName, str_dogPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_dogName;
			BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			
			BossObstacle obstacle = pillarObj.AddComponent<BossObstacle> ();
			// The pillar keeps its target marker so it can remove the marker when it lands on the
			// ground.
			obstacle.SetTargetUI(targer);
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
		}, true, false);
	}

	public virtual void CreateOneBoomdan (Vector3 v3_posInfo, BossTarget targer = null)
	{
		string str_boomName = "boomdan";
		string str_boomPathName = "models/Boss/" + str_boomName;
		
		//创建炸弹障碍物
		ResourceHelper.Instantiate (str_boomPathName, str_boomPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_boomName;
			BossAnJieBoom obstacle = pillarObj.AddComponent<BossAnJieBoom> ();
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.SetTargetUI(targer);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
		}, true, false);
	}

	public virtual void CreateOneDog (Vector3 v3_posInfo, BossTarget targer = null)
	{
		string str_dogName = "player_boss_dog";
		string str_dogPathName = "models/Boss/" + str_dogName;	
	
		//小狗被击之后，停止移动
		ResourceHelper.Instantiate (str_dogPathName, str_dogPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_dogName;
			BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			
			BossAnJieDog obstacle = pillarObj.AddComponent<BossAnJieDog> ();
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.SetTargetUI(targer);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
		}, true, false);
	}

	public virtual void CreateOneRedDog (Vector3 v3_posInfo, BossTarget target = null)
	{
		string str_dogName = "player_boss_dog02";
		string str_dogPathName = "models/Boss/" + str_dogName;
	
		//小狗被击之后，停止移动
		ResourceHelper.Instantiate (str_dogPathName, str_dogPathName, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_dogName;
			BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
			
			BossRedDog obstacle = pillarObj.AddComponent<BossRedDog> ();
			obstacle.SetBornPos (this.gameObject.transform.position, v3_posInfo);
			obstacle.m_nId = BossObstacleManager.GetIntance ().AddObstacleToDictionary (pillarObj);
		}, true, false);
	}

	//如果机关的数量超过一定的数量，则值生成所有的障碍物
	public virtual void CreateAllObstacles (BossObstacleInfo[] g_allInfo)
	{}

	/// <summary>
	/// Unity's object truth test skips the call when the bar is unset or destroyed.
	/// </summary>
	public virtual void SetHpBarVisible(bool b_visible)
	{
		if(m_goHp)
		{
			m_goHp.SetActive (b_visible);
		}
	}
	
	//扣除自己的血量
	protected virtual void OnMissHp(float f_missHp)
	{
		
	}

	protected virtual void CreateSmokeEffect ()
	{
		string str_smokeName = "Effects-yanwu";
		string str_smokePath = "effect/" + str_smokeName;
		ResourceHelper.Instantiate (str_smokeName, str_smokePath, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_smokeName;
			pillarObj.transform.parent = this.transform;
			// The smoke is offset from the boss and turned -90 degrees about x, as a child so it
			// follows the boss.
			pillarObj.transform.localPosition = new Vector3 (-0.01f, 1.13f, -2.3f);
			pillarObj.transform.localEulerAngles = new Vector3 (-90.0f, 0.0f, 0.0f);
		}, true, false);
	}
	
	protected virtual void CreateExplosionEffect ()
	{
		string str_explosionName = "Explo_lianxu";
		string str_explosionPath = "effect/" + str_explosionName;	
		ResourceHelper.Instantiate (str_explosionName, str_explosionPath, delegate(string name, UnityEngine.Object res) {
			GameObject pillarObj = UnityEngine.Object.Instantiate (res) as GameObject;
			pillarObj.transform.name = str_explosionName;
			pillarObj.transform.parent = this.transform;
			pillarObj.transform.localPosition = new Vector3 (-0.01f, 1.13f, -2.3f);
			pillarObj.transform.localEulerAngles = new Vector3 (-90.0f, 0.0f, 0.0f);
		}, true, false);
		
		// Invoke finds the method by name on the actual component, so the subclass's
		// RemoveExplosionEffect is what runs.
		this.Invoke ("RemoveExplosionEffect", 4);
	}


	#region shack camera
	/// <summary>
	/// Called by BossTarget.RemoveTargetUI when a marker is removed with shaking. The base version
	/// does nothing.
	/// </summary>
	public virtual void OnBeginShackCamera ()
	{
	}

	private void OnInitCamera ()
	{
		// Passing false makes this tween's completion call OnEndShackCamera, which ends the chain.
		OnShackByPosition (m_v3ShackInitPos, false);
	}

	//提取一个移动方法
	private void OnShackByPosition (Vector3 v3_pos, bool b_init)
	{
		Transform tf_ui = PlayerControl.Pc.GetCameraAnchor ();
		
		Hashtable myHashTable = new Hashtable ();
		myHashTable.Add ("y", v3_pos.y);
		// A 0.05 s linear tween on local y only, leaving x and z of the anchor untouched.
		myHashTable.Add ("time", 0.05f);
		myHashTable.Add ("islocal", true);
		myHashTable.Add ("easetype", iTween.EaseType.linear);
		// With b_init true, the chain is: move to v3_pos, then OnInitCamera returns to
		// m_v3ShackInitPos, then OnEndShackCamera clears the shaking flag.
		if (b_init) {
			myHashTable.Add ("oncomplete", "OnInitCamera");
		} else {
			myHashTable.Add ("oncomplete", "OnEndShackCamera");
		}
		
		// The completion callbacks live on this component, so iTween must message this GameObject.
		myHashTable.Add ("oncompletetarget", this.gameObject);
		iTween.MoveTo (tf_ui.gameObject, myHashTable);		
	}
	
	private void OnEndShackCamera ()
	{
		m_bIsShackingCamera = false;
	}
	#endregion
}
