/*
 * When the player's body touches this prop, accepting touches at least 3 s apart, it mounts the
 * flying model and swaps run music for fly music unless Fly is already active. It then sets the
 * camera follow, starts the fly event with a JumpPoints hop, counts the pickup, captures stars at
 * this prop's local position and hides itself.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsGyroFly")]
public class PropsGyroFly : PropsBase {
    
	protected override void OnTriggerEnter(Collider other)
	{
		float f_tempTime=Time.time;
		if(other.gameObject.name.Equals("playerBody") && (f_tempTime-m_fLastTouchTime>3.0f)){
			Sound.getInstance().Play("voice_xiaozhi",1.0f,false,true);
			if(Game.GetInstance().propsState!=PropsState.Fly){
				PlayerControl.Pc.RemoveAllProps();
				addPropsMount("child_haimi");
				Music.GetInstance().Play(Music.MusicType.Fly);
				Music.GetInstance().Stop(Music.MusicType.Run);
			}
			MainCameControl.Mc.UniFollowEvent(-0.4f,-2.5f);
			PlayerControl.Pc.FlyPropsEvent(PropsState.Fly,Game.GetInstance().propsGyroFlyTime_f,JumpPoints(),5.0f,new Vector3(0,0.5f,0),0.8f,2f,1.1f,2f);
			Game.GetInstance().propsGyroFlyTouchCount_n++;
			SceneControl.Instance.CaptureStarWithPropState(SceneControl.Instance.curObstacle,transform.localPosition);
			gameObject.SetActive(false);

			m_fLastTouchTime=f_tempTime;
			return;
		}
	}
}
