/*
 * Points the player's Stand and Run at block_1, Jump at block_2 and Block_10 at its own clip, and
 * ignores ChangeAnimation, so the clip set by PlayAnimation keeps playing.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsMountAbsorbs")]
public class PropsMountGyroFly : PropsMountBase{
    
	
	protected override void ChangePlayerAnimDict(){
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Stand,"block_1");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Run,"block_1");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Jump,"block_2");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Block_10 ,"block_10");
	}
	
	public override void ChangeAnimation(AnimManagerBase.EnAnimState en_state)
	{
	}
}
