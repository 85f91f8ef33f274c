/*
 * When the player's body leaves this trigger, the start road is marked finished, the first speed
 * lock is released and the music switches to the running track.
 */
using UnityEngine;

/// <summary>
/// Ready road.
/// 准备到正式进入游戏的过渡模块
/// </summary>
public class ReadyRoad : ItemBase 
{
    private void OnTriggerExit(Collider other)
    {
	    if(other.gameObject.name.Equals("playerBody")){
	    	Game.GetInstance().FnishStartRoad = true;
		    Game.GetInstance().moveSpeedState.isFirstLock_b = false;

			Music.GetInstance().ChangeVolume(Music.MusicType.Back,0.4f,2,0f);
			Music.GetInstance().Play(Music.MusicType.Run,"voice_run",true,1.0f,false);

		    // The parent object is hidden, so the whole start section disappears along with this
		    // trigger.
		    transform.parent.gameObject.SetActive(false);	    	
	    }
    }
}
