/*
 * An obstacle that moves along +z at its own speed each frame until the boss ends, and then
 * removes itself. On touching ground it removes its target marker, schedules its own removal after
 * m_fLeftTime seconds, and after 0.1s sets its speed to 4. Touching the object named "playerBody"
 * reports a possible player death.
 */
using UnityEngine;

public class BossObstacle : BossObstacleBase
{
   
	public float m_fLeftTime;

	protected override void Awake ()
	{
		base.Awake ();//子类必须要调用基类的方法
	}

	// Use this for initialization
	void Start ()
	{
		// A lifetime that is unset or non-positive becomes 3 seconds.
		if (m_fLeftTime <= 0) {
			m_fLeftTime = 3.0f;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//boss死亡之后，障碍物消失
		if (BossControl.BC.m_bIsEnd) {
			this.OnDisappear ();
			return;
		}
	
		Vector3 v3_pos = this.transform.position;
		v3_pos.z = v3_pos.z + m_fMoveSpeed * Time.deltaTime;
		this.transform.position = v3_pos;
	}

	//boss 受击动画开始 障碍物的消失时间为2秒
	private void OnWillDisappear ()
	{
		// The IsInvoking guard keeps repeated ground contacts from rescheduling removal or
		// removing the marker twice.
		if (!this.IsInvoking ("OnDisappear")) {
			this.Invoke ("OnDisappear", m_fLeftTime);
		
			if (m_targetUI) {
				m_targetUI.RemoveTargetUI (true);
				m_targetUI = null;
			}
		}
	}

	private void OnDisappear ()
	{
		RemoveObstacle ();
	}

	void OnTriggerEnter (Collider other)
	{
		GameGroud o_groud = other.transform.GetComponent<GameGroud> ();
		if (o_groud != null) {
			OnWillDisappear ();
			//加速移动小羊
			CreateInvokeToChangeSpeed ();
		} else if (other.gameObject.name.Equals ("playerBody")) {
			PlayerControl.Pc.PossiblePlayerDeathEvent (null, null, AnimManagerBase.EnAnimState.None);
		}
	}

	protected override void OnChangeSpeedOnFloor ()
	{
		base.m_fMoveSpeed = 4.0f;
	}
}
