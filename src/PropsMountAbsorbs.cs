/*
 * Remaps several of the player's animation states to clip names while this mount is attached. It
 * also maps player states to the mount's own clips, so that ChangeAnimation can switch to them and
 * addFinishAnimation can queue them.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/Item/Props/PropsMountAbsorbs")]
public class PropsMountAbsorbs : PropsMountBase {
    
	protected override void ChangePlayerAnimDict(){
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Stand,"block_4");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Roll_1,"block_5");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Jump,"block_6");
		PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.Run,"block_4");
        PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.MoveLeft, "block_8");
        PlayerAnimManager.Am.ChangeOneAnimDict(AnimManagerBase.EnAnimState.MoveRight, "block_9");
    }
	
	public override void ChangeAnimation(AnimManagerBase.EnAnimState en_state)
	{
		string animationName=getAnimationName(en_state);
		// Stopping first halts every playing clip, so the cross-fade does not blend from the old
		// one. Unmapped states and clips missing from the Animation component do nothing.
		if(null!=animationName && null!=animation[animationName]){
			animation.Stop();
			animation.CrossFade(animationName);
		}
	}
	
	public void addFinishAnimation(AnimManagerBase.EnAnimState en_state_add)
	{
		string animationName=getAnimationName(en_state_add);
		if(null!=animationName && null!=animation[animationName]){
			// The clip is queued behind the current one instead of interrupting it.
			animation.CrossFadeQueued(animationName);
		}
	}
	
	/// <summary>
	/// Run and every other unlisted state fall through to null, which both callers treat as no
	/// action.
	/// </summary>
	private string getAnimationName(AnimManagerBase.EnAnimState en_state)
	{
		string str_tempName=null;
		switch(en_state){
				case AnimManagerBase.EnAnimState.Stand:
					str_tempName="block_1";
					break;
				case AnimManagerBase.EnAnimState.Jump:
					str_tempName="jump";
					break;
				case AnimManagerBase.EnAnimState.Roll_1:
					str_tempName="roll";
					break;
				case AnimManagerBase.EnAnimState.MoveLeft:
					str_tempName="moveleft";
					break;
				case AnimManagerBase.EnAnimState.MoveRight:
					str_tempName="moveright";
					break;
                case AnimManagerBase.EnAnimState.Block_8:
                    str_tempName = "block_8";
                    break;
                case AnimManagerBase.EnAnimState.Block_9:
                    str_tempName = "block_9";
                    break;
				default:
					break;		
		}
		return str_tempName;
	}
}
