/*
 * When the player's body touches this prop, accepting touches at least 3 s apart, it clears any
 * active prop without first checking the state. It then counts the pickup, starts the DoubleStars
 * state, plays a voice clip, hides itself and turns on SceneControl's double flag.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsDoubleStars")]
public class PropsDoubleStars : PropsBase {
    
	protected override void OnTriggerEnter(Collider other)
	{
		float f_tempTime=Time.time;
		if(other.gameObject.name.Equals("playerBody") && (f_tempTime-m_fLastTouchTime>3.0f)){
			PlayerControl.Pc.RemoveAllProps();
			Game.GetInstance().propsDoubleStarsTouchCount_n++;
            PlayerControl.Pc.UniversalPropsEvent(PropsState.DoubleStars, Game.GetInstance().propsDoubleStarsTime_f, null, new Vector3(0, 0.5f, 0), -1, -1, 1.1f);
			Sound.getInstance().Play("voice_xiaotian",1.0f,false,true);
			gameObject.SetActive(false);

			m_fLastTouchTime=f_tempTime;
			
			SceneControl.Instance.SetShowingOrieListDouble(true);
			return;
		}
	}
}
