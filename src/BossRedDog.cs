/*
 * A dog obstacle that starts in Attack_1. On touching ground it switches to Run and schedules the
 * speed change. On touching "playerBody" it reports a player death with Die_4, spawns a death
 * effect and removes itself. Mouse release is ignored.
 */
using System;
using UnityEngine;

public class BossRedDog : BossAnJieDog
{
	protected override void Awake ()
	{
		base.Awake ();//子类必须调用基类的方法
	}

	protected override void Start ()
	{
		m_animManager.CrossFade (AnimManagerBase.EnAnimState.Attack_1);
		
		m_goRender = this.transform.Find ("player_role_jiqigou02").gameObject;
		m_fMoveSpeed = Game.GetInstance ().moveSpeedState.getSpeed ();
	}

	protected override void Update ()
	{
		base.Update ();
	}

	protected override void OnTriggerEnter (Collider other)
	{
		GameGroud o_groud = other.transform.GetComponent<GameGroud> ();	
		if (o_groud != null) {
			// Only the first ground contact, before Run is playing, schedules the speed change.
			// Later contacts do nothing.
			if(!m_animManager.IsPlaying(AnimManagerBase.EnAnimState.Run))
			{
				m_animManager.CrossFade (AnimManagerBase.EnAnimState.Run);
			//加速移动小羊
			CreateInvokeToChangeSpeed ();
			}
		}
		
		else if (other.gameObject.name.Equals ("playerBody")) {
			PlayerControl.Pc.PossiblePlayerDeathEvent (null, null, AnimManagerBase.EnAnimState.Die_4);
			CreateDeathPlayerEffect ();
			RemoveObstacle ();
		}
	}

	protected override void OnMouseUp ()
	{
		//禁用鼠标操作
	}
}
