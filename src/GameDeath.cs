/*
 * Deadly obstacle trigger. A gun bullet shatters it unless its name contains "chalu". When the
 * player's body enters, one of three things happens: the player passes by, the player dies with an
 * explosion attached to the body, or the player survives and the current prop decides the outcome.
 * Under SurperMan a bomb effect appears; under Attack the obstacle is smashed.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/GameDeath")]
public class GameDeath : ItemBase 
{	//游戏死亡
	override protected void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name.Equals ("gunBullet"))
		{
			if( !transform.name.Contains("chalu") )
			{
				Sound.getInstance().Play("voice_gun");
				// Passing true also lets the bullet control adjust its effect length to this
				// obstacle's position.
				OnTouchGunDo(other, true);
			}
			return ;
		}

		if ( !other.gameObject.name.Equals ("playerBody")) 
				return;				

		// When the player may pass by, every box collider under Obj is switched off, and
		// OnTriggerExit switches them back on.
		if( !Obj.name.Contains("chalu") && PlayerControl.Pc.PassUsBy() )
		{
			Debug.Log("名称：------"+Obj.name);
			this.ColliderActive(false);	
			return ;
		}

		if( PlayerControl.Pc.PossiblePlayerDeathEvent(gameObject , this ))
		{
			//关卡时设置到playerBody。主角透镜时设置到playerRoot。
			GameObject tGameOb = SceneControl.Instance
										.LoadParticeResEffect( "effect" , "Effects-bao" , "_bigger" );
			Transform bao = tGameOb.transform;
			bao.parent = PlayerControl.Pc.PlayerBody;
			bao.localPosition = Vector3.up * 0.8f;
			ParticleSystem lps = tGameOb.GetComponent<ParticleSystem>();
			if( lps )
			{
				lps.startSize = 20.0f;
			}
		}
		else
		{
			if( Game.GetInstance().propsState == PropsState.SurperMan )
			{
				Vector3 player = PlayerControl.Pc.PlayerBody.position;
				Vector3 targetPos = this.transform.position;
				Vector3 directionPos = targetPos - player;

				// Only the horizontal distance counts. The XZ offset is rescaled to length 4, so
				// the bomb effect lands 4 units from the player toward the obstacle, at the
				// obstacle's height. For example, an offset of (3, 1, 4) has distance 5 and
				// multiplier 0.8, giving (2.4, 1, 3.2).
				float lfDis = Mathf.Pow( directionPos.x*directionPos.x + directionPos.z*directionPos.z , 0.5f );
				float tDisMulti = 1.0f / lfDis * 4 ;
				directionPos.x *= tDisMulti;
				directionPos.z *= tDisMulti;
				GameObject tGameOb = SceneControl.Instance.LoadParticeResEffect( "effect" , "Effects-zhadan" , null);
				tGameOb.transform.position = player + directionPos;
			}
			else if( Game.GetInstance().propsState == PropsState.Attack )
			{
				//执行攻击上去
				OnTouchGunDo( other );
			}
		}
		
	}

	private void OnTriggerExit(Collider other) 
	{
		if( !other.gameObject.name.Equals(  "playerBody" ) )
		{
			return ;
		}
		ColliderActive(true);
	}

	private void ColliderActive( bool active )
	{
		BoxCollider[] BoxCollider_t = Obj.GetComponentsInChildren<BoxCollider>();
		int tILength = BoxCollider_t.Length ;
		for( int i = 0 ; i != tILength ; i ++ )
		{
			BoxCollider_t[i].enabled = active;
		}
	}

	//结算方块崩溃
	private void OnTouchGunDo(Collider other , bool b_isGun = false)
	{
		string GameTouch_effect = "texiao_gongji_2";
		GameObject tGameOb = SceneControl.Instance.LoadParticeResEffect( "effect" , GameTouch_effect , null);
		Vector3 ls_vvec3 = transform.position;			//枪击爆破位置改到炮弹处
		// The effect sits at the obstacle's XZ position but 0.3 above the colliding object's
		// height.
		ls_vvec3.y = other.gameObject.transform.position.y + 0.3f;
		tGameOb.transform.position = ls_vvec3;

		if( b_isGun && PlayerControl.Pc.m_bulletControl )
		{
			PlayerControl.Pc.m_bulletControl.OnChangeEffectLenght( gameObject.transform.position );
		}

		// This object is hidden if it has its own MeshRenderer; otherwise its parent object is
		// hidden instead.
		MeshRenderer GameTouch_MeshRenderer = transform.GetComponent<MeshRenderer>();
		if( GameTouch_MeshRenderer != null )
		{
			gameObject.SetActive(false);
		}
		else
		{
			transform.parent.gameObject.SetActive(false);
		}
	}

	private void checkIsStopMoving()
	{
		GameObject parentObj = transform.parent.gameObject;
		string objName = parentObj.name.ToLower();
		if( objName.Contains( "block" ) ) 
		{
			RelMoveRotate lsRelMoveRotate = parentObj.GetComponent<RelMoveRotate>();
			if( lsRelMoveRotate )
			{
				PlayerControl.Pc.ClearAllItweens( parentObj );
			}
		}
	}
}
