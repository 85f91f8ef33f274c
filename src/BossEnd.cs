/*
 * Ends a boss run when the player's body enters this trigger. It hides itself, slows and staggers
 * a BossAnJieBack boss, and two seconds later flashes the screen, resets the camera anchor and
 * counts the win.
 */
using UnityEngine;

/// <summary>
/// Boss结束点 脚本
/// </summary>
public class BossEnd : MonoBehaviour {

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Matches the player by object name only.
        if (other.gameObject.name.Equals("playerBody"))
        {
            OnBeginExitBoss();
        }
    }

    //开始退出Boss
    public void OnBeginExitBoss()
    {
        gameObject.SetActive(false);
		if(BossControl.BC.GetBossView().m_bossKindView == EnBossKind.BossAnJieBack)
		{
		BossControl.BC.GetBossItem().m_fMoveSpeed *= 0.5f;
		BossControl.BC.GetBossItem().m_animManager.CrossFadeQueue(AnimManagerBase.EnAnimState.Beaten_1,AnimManagerBase.EnAnimState.StandBy_2,1f);
		}
        Invoke("OnExitBoss", 2f);
    }


    //退出Boss
    private void OnExitBoss()
    {
        MainScenePanel.Msp.OnBeginBossFlashScreen(false,true);
        MainCameControl.Mc.ResetCamAnchor(0,0,0.5f);
		DataManager.instance.dataAI.beatAnJieNum += 1;
    }
}
