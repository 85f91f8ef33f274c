/*
 * When the player's body touches this prop, accepting touches at least 3 s apart, it plays a voice
 * clip. Unless Resist is already active, it clears other props and loads an effect 0.8 units above
 * the player's body. It then counts the pickup, starts the Resist state and hides itself.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsResist")]
public class PropsResist : PropsBase {
    
	protected  void OnTriggerEnter(Collider other)
	{
		float f_tempTime=Time.time;
		if(other.gameObject.name.Equals("playerBody") && (f_tempTime-m_fLastTouchTime>3.0f)){
			Sound.getInstance().Play("voice_jiaoshou",1.0f,false,true);
			if(Game.GetInstance().propsState!=PropsState.Resist){
				PlayerControl.Pc.RemoveAllProps();
                SceneControl.Instance.ReconsResouceLoad("effect", "Effects-baohuzhao1", PlayerControl.Pc.PlayerBody, Vector3.up * 0.8f, 0, false);
			}
			Game.GetInstance().propsResistTouchCount_n++;
            PlayerControl.Pc.UniversalPropsEvent(PropsState.Resist, Game.GetInstance().propsResistTime_f, null, new Vector3(0, 0.5f, 0), -1, -1, 1.1f);
			isFirstTouch_b=false;
			gameObject.SetActive(false);

			m_fLastTouchTime=f_tempTime;
			return;
		}
	}
}
