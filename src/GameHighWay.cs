/*
 * Speed-up track trigger: when the player's body enters, it attaches a speed-light effect five
 * units ahead of the player body, switches camera and player into highway mode, and plays a sound.
 */
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GameHighWay" )]
public class GameHighWay : ItemBase
{
	private Vector2 offset;
	private Renderer renderSelf;
	protected override void Awake()
	{
		base.Awake ();
		renderSelf = renderer;
	}
	protected override void OnTriggerEnter(Collider other) 
	{
		if ( other.gameObject.name.Equals ( "playerBody" ) )
		{
			//显示变速光特效
			GameObject tGameOb = SceneControl.Instance.LoadParticeResEffect( "effect" , "Effects-yisuguang2" , null);
			Transform tFlashPlane = tGameOb.transform;
			// The rotation is saved before reparenting and reapplied as local rotation under the
			// player body.
			Vector3 localOrientation = tFlashPlane.localEulerAngles;
			tFlashPlane.parent = PlayerControl.Pc.PlayerBody;		//设置到床体头上
			tFlashPlane.localPosition = Vector3.forward * 5; 
			tFlashPlane.localEulerAngles = localOrientation;	
								
			MainCameControl.Mc.HighwayFollowEvent();
			PlayerControl.Pc.HighWayEvent();
			Sound.getInstance().Play("voice_jiasuhuagui");	
		}
	}
}
