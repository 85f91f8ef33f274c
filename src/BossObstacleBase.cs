/*
 * Base for boss obstacles holding a move speed, a registry id and an optional target marker. Awake
 * sets defaults, with speed taken from the game. SetBornPos places the obstacle relative to the
 * boss. RemoveObstacle destroys it through BossObstacleManager by id.
 */
using UnityEngine;

//所有boss机关的基类，作为基础功能
public class BossObstacleBase : MonoBehaviour
{
	//boss 的速度
	protected float m_fMoveSpeed {
		get;
		set;
	}

	public int m_nId {
		get;
		set;
	}

	protected BossTarget m_targetUI {
		get;
		set;
	}

	protected virtual void Awake ()
	{
		// -1 marks an obstacle that is not registered yet. Removing with -1 finds no entry.
		m_nId = -1;
		m_targetUI = null;
		m_fMoveSpeed = Game.GetInstance ().moveSpeedState.getSpeed ();
	}

	public virtual void SetTargetUI (BossTarget target_ui)
	{
		m_targetUI = target_ui;
	}

	//移除障碍物
	protected virtual void RemoveObstacle ()
	{
		BossObstacleManager.GetIntance ().RemoveObstacle (m_nId);
	}

	//设置出生的位置
	public virtual void SetBornPos (Vector3 v3_bossPos, Vector3 v3_posInfo)
	{
		Vector3 v3_pos = v3_bossPos;
		v3_pos.y += v3_posInfo.y;
		// Example: a boss at z 10 and info z -6 give z 16. x comes straight from the info, and y
		// is the boss y plus the info y.
		v3_pos.z = v3_pos.z - v3_posInfo.z;
		v3_pos.x = v3_posInfo.x;
		this.transform.position = v3_pos;
	}

	//boss机关在马路上时，小羊加速
	protected virtual void CreateInvokeToChangeSpeed ()
	{
		//加速小羊
		this.Invoke ("OnChangeSpeedOnFloor", 0.1f);
	}

	//小羊发生加速度 每个子类的遇到boss机器之后都有自己的处理
	protected virtual void OnChangeSpeedOnFloor ()
	{
		
	}
}
