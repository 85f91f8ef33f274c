/*
 * Periodically plays the player's free-run animation: a repeating check, first after one second
 * and then every two, plays it once m_fFreeSpace seconds have passed since the last play, then
 * restarts that timer.
 */
using UnityEngine;

public class FreeControl : MonoBehaviour 
{
	private float m_fBeginTime;	
	public float m_fFreeSpace = 3;
	// Use this for initialization
	void Start () 
	{
		SetBeginTime();
		InvokeRepeating("OnPlayFreeRun" , 1 , 2);
	}

	public void SetBeginTime()
	{
		m_fBeginTime = Time.time;
	}

	public void CloseInvoke()
	{
		CancelInvoke();
	}

	private void OnPlayFreeRun()
	{
		if( PlayerControl.Pc == null )
		{
			// With no player, every invoke on this component is cancelled, so the check stops.
			CloseInvoke();
			return ;
		}

		if( !Game.GetInstance().FnishStartRoad )
		{
			return ;
		}

		if( Game.GetInstance().propsState == PropsState.None && ( Game.GetInstance().playerState != PlayerState.Death ) )
		{
			//玩家不死
			float lfPlayTime = Time.time;

			if( lfPlayTime - m_fBeginTime >= m_fFreeSpace )
			{
				//可以进行free动画

				PlayerControl.Pc.PlayFreeRunAnim();
				SetBeginTime();
			}
		}
	}


	// Update is called once per frame
	void Update () 
	{
	
	}
}
