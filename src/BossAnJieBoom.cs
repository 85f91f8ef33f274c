using UnityEngine;

/// <summary>
/// A bomb the boss drops on the road. It lies where it lands and kills the player who runs into it.
/// </summary>
public class BossAnJieBoom : BossObstacleBase
{
	// Seconds the bomb lies on the road before it goes.
	private const float m_fLeftTime = 3.0f;

	void Update ()
	{
		//boss死亡之后，炸弹消失
		if (BossControl.BC.m_bIsEnd) {
			this.RemoveObstacle ();
			return;
		}

		Vector3 v3_pos = this.transform.position;
		v3_pos.z = v3_pos.z + m_fMoveSpeed * Time.deltaTime;
		this.transform.position = v3_pos;
	}

	void OnTriggerEnter (Collider other)
	{
		GameGroud o_groud = other.transform.GetComponent<GameGroud> ();
		if (o_groud != null) {
			if (!this.IsInvoking ("RemoveObstacle")) {
				this.Invoke ("RemoveObstacle", m_fLeftTime);
				if (m_targetUI) {
					m_targetUI.RemoveTargetUI (true);
					m_targetUI = null;
				}
			}
			CreateInvokeToChangeSpeed ();
		} else if (other.gameObject.name.Equals ("playerBody")) {
			PlayerControl.Pc.PossiblePlayerDeathEvent (null, null, AnimManagerBase.EnAnimState.None);
			GameObject go_effect = SceneControl.Instance.LoadParticeResEffect ("effect", "Effects-zhadan", null);
			go_effect.transform.position = this.transform.position;
			this.RemoveObstacle ();
		}
	}

	protected override void OnChangeSpeedOnFloor ()
	{
		// A bomb on the road lies still.
		base.m_fMoveSpeed = 0.0f;
	}
}
