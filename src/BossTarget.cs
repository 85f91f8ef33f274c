/*
 * A ground marker for an upcoming obstacle. SetBornPos places it. It moves along +z at the game
 * speed. 0.8s after SetObstacleKind it asks the current boss to create the obstacle, passing
 * itself so the obstacle can remove it later, which starts a camera shake. When the boss ends it
 * removes itself without a shake.
 */
using UnityEngine;

//目标UI
public class BossTarget : MonoBehaviour
{
	//呢个障碍物类目
	private BossObstacleKind m_obstacleKind {
		get;
		set;
	}

	//障碍物出生位置
	private Vector3 m_vecPosInfo {
		get;
		set;
	}

	//移动速度
	private float m_fMoveSpeed {
		get;
		set;
	}

	// Use this for initialization
	void Start ()
	{
		m_fMoveSpeed = Game.GetInstance().moveSpeedState.getSpeed();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//死亡则移出，不再创建障碍物
		if (BossControl.BC.m_bIsEnd) {
			this.RemoveTargetUI (false);
			return;
		}
	
		Vector3 v3_pos = this.transform.position;
		v3_pos.z += m_fMoveSpeed * Time.deltaTime;
		this.transform.position = v3_pos;
	}

	public void SetBornPos (Vector3 v3_bossPos, Vector3 v3_posInfo)
	{
		m_vecPosInfo = v3_posInfo;
		
		Vector3 v3_pos = Vector3.zero;
		v3_pos.y = 0.2f;
		// The marker's y is fixed at 0.2. Example: a boss at z 10 and info z 5 give z 5.
		v3_pos.z = v3_bossPos.z - (0.0f + m_vecPosInfo.z);
		v3_pos.x = m_vecPosInfo.x;
		if (Vector3.zero != v3_pos) {
			this.transform.position = v3_pos;
		}
	}
	
	//设置障碍物种类
	public void SetObstacleKind (BossObstacleKind en_kind)
	{
		m_obstacleKind = en_kind;
		//创建障碍物，行动
		this.Invoke ("OnCreateObstacle", 0.8f);
	}

	//移除目标定位UI 并且开始boss抖动效果
	public void RemoveTargetUI (bool b_shack = true)
	{
		if (this.gameObject) {
			// Destroy takes effect after the current frame, so the shake call below still runs.
			GameObject.Destroy (this.gameObject);
			
			if (b_shack) {
				BossControl.BC.GetBossItem ().OnBeginShackCamera ();
			}	
		}
	}

	//创建障碍物
	private void OnCreateObstacle ()
	{
		// Only BOOM, DOG and PILLAR create an obstacle here. RED_DOG and NODE create nothing.
		if (m_obstacleKind == BossObstacleKind.BOOM) {
			BossControl.BC.GetBossItem ().CreateOneBoomdan (m_vecPosInfo, this);
		} else if (m_obstacleKind == BossObstacleKind.DOG) {
			BossControl.BC.GetBossItem ().CreateOneDog (m_vecPosInfo, this);
		} else if (m_obstacleKind == BossObstacleKind.PILLAR) {
			BossControl.BC.GetBossItem ().CreateOnePillar (m_vecPosInfo, this);
		}
	}	
}
