/*
 * Serves as the shared base for pickup props. It plays standby and then stand animations when
 * enabled and on body contact, and keeps the last accepted touch time that subclasses use to
 * reject touches within 3 s. It also builds the vertical hop path passed to player events and
 * attaches mount models to the player's body.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsBase")]
public class PropsBase : AnimManagerBase{
	
	/// <summary>
	/// Starts at 0, so subclasses reject touches in the first 3 s after startup. The value also
	/// survives deactivation and re-enabling.
	/// </summary>
	protected float m_fLastTouchTime=0;
	protected Vector3[] standJumpPoins = new Vector3[]
	{
			new Vector3(0,0,0),
			new Vector3(0,1.2f,0),
			new Vector3(0,1.7f,0),
			new Vector3(0,1.3f,0),
			new Vector3(0,0.9f,0),
	};
	
	protected bool isFirstTouch_b=true;
	
	protected virtual void OnEnable(){
		CrossFade(AnimManagerBase.EnAnimState.StandBy);
		CrossFadeQueue(AnimManagerBase.EnAnimState.Stand,AnimManagerBase.EnAnimState.None,1.0f);
	}
	
	
	protected virtual  void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals("playerBody")){
			CrossFade(AnimManagerBase.EnAnimState.Stand);
		}
	}

	public Vector3[] JumpPoints(){
		Vector3 playerPos=PlayerControl.Pc.PlayerRigid.position;
		int nLen=standJumpPoins.Length;
		Vector3[] points=new Vector3[nLen];
		float currscaleWidth_f=1;
        for (int i = 0; i < nLen; i++) {
            points[i].x = playerPos.x;
            // Only the heights change: with PlayerRigid at y 2 the points run 2, 3.2, 3.7, 3.3,
            // 2.9, while x and z stay at the player's. A currscaleWidth_f of 1 leaves the offsets
            // as they are.
            points[i].y = standJumpPoins[i].y * currscaleWidth_f + playerPos.y;
            points[i].z = playerPos.z;
        }
		return points;
	}
	
	protected void addPropsMount(string name_str){
		GameObject obj=SceneControl.Instance.LoadResObject("models",name_str);
		obj.transform.parent=PlayerControl.Pc.PlayerBody;
		obj.transform.localEulerAngles=Vector3.zero;
		// The position is local to PlayerBody, the space in which the mount's LateUpdate moves it.
		obj.transform.localPosition=new Vector3(0,0,-2);
		PropsMountBase propsBase_node=obj.GetComponent<PropsMountBase>();
		if(propsBase_node){
			propsBase_node.InitMountInfo();
		}
	}
}
