/*
 * When the player's body touches it, this pickup triggers the super-man prop state, then hides
 * itself.
 */
using UnityEngine;

[AddComponentMenu("Baba/Item/Props/PropsSuperMan")]
public class PropsSuperMan : PropsBase {
    protected override void OnTriggerEnter(Collider other) {
		float curTime = Time.time;
		// The pickup only fires on the object named "playerBody", and at most once every 3
		// seconds. A 3-second gap is measured from m_fLastTouchTime.
		if(other.gameObject.name.Equals("playerBody") && (curTime - m_fLastTouchTime) > 3.0f) {
			Sound.getInstance().Play("voice_wangdao",1.0f,false,true);
            // The existing props are cleared and the mount, sounds and music started only when the
            // state is not already active; otherwise a repeat pickup only refreshes the event and
            // the touch count.
            if (Game.GetInstance().propsState != PropsState.SurperMan) {
                PlayerControl.Pc.RemoveAllProps();
                addPropsMount("child_anjila");
				Sound.getInstance().Play("voice_dragon",1.0f,false,true);
				Music.GetInstance().Play(Music.MusicType.DragonRun,"voice_dragon_run",true,1.0f,false);
            }
            PlayerControl.Pc.SetNonHand(HandState.Horizontal);
            Game.GetInstance().propsSuperTouchCount_n++;  

            PlayerControl.Pc.UniversalPropsEvent(PropsState.SurperMan, Game.GetInstance().propsSuperTime_f, JumpPoints(),
            new Vector3(0, 2.0f, 1.0f),2.5f, 6.0f, 1.1f);
			
            // The object is hidden after use and the touch time recorded.
            this.gameObject.SetActive(false);
			m_fLastTouchTime = curTime;
        }
    }
}
