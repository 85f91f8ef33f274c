/*
 * When the player's body touches this prop, accepting touches at least 3 s apart, it equips the
 * gun and switches the run and side-move animations to its clip. It then counts the pickup, starts
 * the Attack state, hides itself and plays two voice clips.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsAttack")]
public class PropsAttack : PropsBase {
    
	protected override void OnTriggerEnter(Collider other)
	{
		float f_tempTime=Time.time;
		if(other.gameObject.name.Equals("playerBody") && (f_tempTime-m_fLastTouchTime>3.0f)){
			// Setup runs only when Attack is not already active, so a second pickup creates no new
			// bullet control but still renews the state through UniversalPropsEvent.
			if(Game.GetInstance().propsState!=PropsState.Attack){
				PlayerControl.Pc.RemoveAllProps();
				PlayerControl.Pc.AddAttackGun("jiqiang");
				PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Run,"block_7");
                PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.MoveLeft, "block_7");
                PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.MoveRight, "block_7");
                PlayerAnimManager.Am.Play(AnimManagerBase.EnAnimState.Run,0);
				PlayerControl.Pc.CreateBulletControl();
			}
            
			Game.GetInstance().propsAttackTouchCount_n++;
            PlayerControl.Pc.UniversalPropsEvent(PropsState.Attack, Game.GetInstance().propsAttackTime_f, null, new Vector3(0, 0.5f, 0), -1, -1, 1.1f);
			isFirstTouch_b=false;
			gameObject.SetActive(false);

			m_fLastTouchTime=f_tempTime;
			// Deactivating the object does not stop this method, so these sounds still play.
			Sound.getInstance().Play("voice_laoguo",1.0f,false,true);
			Sound.getInstance().Play("voice_gun",1.0f,false,true);
			return;
		}
	}
}
