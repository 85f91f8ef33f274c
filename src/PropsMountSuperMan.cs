/*
 * Starts its entry slide twice as far out, at -40, and resets the upward speed to 9 on each init,
 * overriding any inspector value. It remaps only Stand, Run and Block_10, and ignores
 * ChangeAnimation.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsMountAbsorbs")]
public class PropsMountSuperMan : PropsMountBase {
    
	protected override void initBaseInfo(){
		base.initBaseInfo();
		frontZ_f*=2;
		upV_y_f=9;
	}
	
	protected override void ChangePlayerAnimDict(){
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Stand,"block_3");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Run,"block_3");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Block_10 ,"block_10");
	}
	
	public override void ChangeAnimation(AnimManagerBase.EnAnimState en_state)
	{
	}
}
