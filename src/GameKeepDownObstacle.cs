/*
 * Obstacle trigger: the player's body hands Obj and this item to the player's keep-down handler. A
 * gun bullet shatters it instead: an effect plays at the obstacle, the bullet effect length is
 * updated, and the obstacle is hidden.
 */
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GameKeepDownObstacle" )]
public class GameKeepDownObstacle : ItemBase {
	override protected void OnTriggerEnter( Collider other ) 
	{
		if (other.gameObject.name.Equals ("playerBody")) {
			PlayerControl.Pc.GameKeepDownObstacleEvent( Obj , this );
		}
		else if( other.gameObject.name.Equals("gunBullet") )
		{
			string GameTouch_effect = "texiao_gongji_2";
			GameObject tGameOb = SceneControl.Instance
												.LoadParticeResEffect( "effect" , GameTouch_effect , null);
			// The blast goes at the obstacle's XZ position but 0.3 above the bullet's height.
			Vector3 ls_vvec3 = transform.position;			//枪击爆破位置改到炮弹处
			ls_vvec3.y = other.gameObject.transform.position.y + 0.3f;
			tGameOb.transform.position = ls_vvec3;
			if( PlayerControl.Pc.m_bulletControl )
			{
				PlayerControl.Pc.m_bulletControl.OnChangeEffectLenght( gameObject.transform.position );
			}
			// Same hiding rule as GameDeath: hide this object when it has a MeshRenderer,
			// otherwise hide its parent.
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
	}
}
