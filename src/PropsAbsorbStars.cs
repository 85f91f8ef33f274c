/*
 * Handles the player's body touching this prop, accepting touches at least 3 s apart. It plays a
 * voice clip and Citie music and, unless AbsorbStars is already active, clears other props and
 * equips the gun and mount. It then restores the hand state, counts the pickup, starts the state
 * with a JumpPoints hop, captures stars on the current obstacle and hides the prop.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsAbsorbStars")]
public class PropsAbsorbStars : PropsBase {
    
	protected override void OnTriggerEnter(Collider other)
	{
		float f_tempTime=Time.time;
		if(other.gameObject.name.Equals("playerBody") && (f_tempTime-m_fLastTouchTime>3.0f)){
			Sound.getInstance().Play("voice_liangge",1.0f,false,true);
			Music.GetInstance().Play(Music.MusicType.Citie,"voice_citie",true,1.0f,false);
			// A repeat pickup during AbsorbStars skips re-equipping and only renews the state and
			// the count.
			if(Game.GetInstance().propsState!=PropsState.AbsorbStars){
				PlayerControl.Pc.RemoveAllProps();
				PlayerControl.Pc.AddAttackGun("citie");
				addPropsMount("child_tiantian");
			}
			PlayerControl.Pc.ResumeHandState();
			Game.GetInstance().propsAbsorbStarsTouchCount_n++;
            PlayerControl.Pc.UniversalPropsEvent(PropsState.AbsorbStars, Game.GetInstance().propsAbsorbStarsTime_f, JumpPoints(), new Vector3(0, 0.5f, 1), 0.3f, 1.5f, 1.1f);
			SceneControl.Instance.CaptureStarWithPropState(SceneControl.Instance.curObstacle,Vector3.zero);
			isFirstTouch_b=false;
			gameObject.SetActive(false);

			m_fLastTouchTime=f_tempTime;
			return;
		}
	}
}
