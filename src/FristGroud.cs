/*
 * The first time the player's body enters this trigger, it sets the first-lock landing flag and
 * notifies the player; later entries do nothing.
 */
using UnityEngine;

public class FristGroud : ItemBase 
{			//结冰的时候，第一次落地时候不执行任何操作
	private bool m_bEnter = false;					//临时处理
	
	//碰撞检测
	override protected void OnTriggerEnter(Collider other) 
	{
		if ( !other.gameObject.name.Equals ("playerBody")) 
				return;
	
		if( m_bEnter == false )
		{
			m_bEnter = true;
			Game.GetInstance().moveSpeedState.isFirstLock_b = true;			//落地
			PlayerControl.Pc.OnTriggerFristGroundEvent();
		}				
	}
}
