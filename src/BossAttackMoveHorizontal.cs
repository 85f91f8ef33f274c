/*
 * Moves a transform's x coordinate toward one of three fixed lanes (-1, 1 or 0) over a set time. A
 * caller starts a move with one of the OnBeginMoveTo methods, passing the current x and a
 * duration, then calls OnMoveHorizontal every frame. Each call interpolates from the start x to
 * the target. When time runs out it snaps to the target, clears m_bMoving and plays a sound.
 */
using UnityEngine;

public class BossAttackMoveHorizontal
{
	private float m_fMoveTime {
		get;
		set;
	}

	private float m_fUsedTime {
		get;
		set;
	}

	/// <summary>
	/// Only the x components of the start and target vectors are ever written or read.
	/// </summary>
	private Vector3 m_fTarget;
	private Vector3 m_fBeign;
	public bool m_bMoving;

	public BossAttackMoveHorizontal ()
	{
		m_fTarget = Vector3.zero;
		m_fBeign = Vector3.zero;
		m_bMoving = false;
		m_fMoveTime = 0.5f;
		m_fUsedTime = 0;
	}

	public void OnBeginMoveToLeft (float f_curX, float f_time)
	{
		m_fTarget.x = -1;
		m_fBeign.x = f_curX;
		m_bMoving = true;
		m_fUsedTime = 0;
		m_fMoveTime = f_time;
	}

	public void OnBeginMoveToRight (float f_curX, float f_time)
	{
		m_fTarget.x = 1;
		m_fBeign.x = f_curX;
		m_bMoving = true;
		m_fUsedTime = 0;
		m_fMoveTime = f_time;
	}

	public void OnBeginMoveToMid (float f_curX, float f_time)
	{
		m_fTarget.x = 0;
		m_fBeign.x = f_curX;
		m_bMoving = true;
		m_fUsedTime = 0;
		m_fMoveTime = f_time;
	}

	public void OnMoveHorizontal (Transform tf_target)
	{
		if (m_bMoving) {
			m_fUsedTime += Time.deltaTime;
			// Fraction of the move done so far. For example, with f_time 0.5 and 0.25 seconds
			// used, the rate is 0.5, so a move from x=1 to x=-1 gives x=0.
			float f_rate = m_fUsedTime / m_fMoveTime;
			float f_resX = 0.0f;
		
			// Snapping to the target on the last frame lands the transform exactly on the lane
			// even when the accumulated time overshoots. It also ends the move when the duration
			// is zero.
			if (1 <= f_rate) {
				m_bMoving = false;
				f_resX = m_fTarget.x;
				Sound.getInstance().Play("voice_bosscar_huandao", 1, false, true);
			} else {
				f_resX = Vector3.Lerp (m_fBeign, m_fTarget, f_rate).x;
			}
		
			Vector3 v3_pos = tf_target.position;
			v3_pos.x = f_resX;
			tf_target.position = v3_pos;
		}
	}
}
