using UnityEngine;

/// <summary>
/// A dog the boss sends at the player. Once on the road it runs faster than the player and kills it
/// on reaching it; a tap throws it back at the boss, which loses a hit point.
/// </summary>
public class BossAnJieDog : BossObstacleBase
{
	public AnimManagerBase m_animManager { get; protected set; }

	protected GameObject m_goRender;

	// Set by a tap: the dog flies back at the boss and no longer harms the player.
	protected bool m_bIsBeaten { get; set; }

	protected override void Awake ()
	{
		base.Awake ();
		m_animManager = this.gameObject.AddComponent<AnimManagerBase> ();
		m_bIsBeaten = false;
	}

	protected virtual void Start ()
	{
		m_animManager.CrossFade (AnimManagerBase.EnAnimState.Run);
		m_goRender = this.transform.Find ("player_role_jiqigou").gameObject;
	}

	protected virtual void Update ()
	{
		//boss死亡之后，狗消失
		if (BossControl.BC.m_bIsEnd) {
			this.RemoveObstacle ();
			return;
		}
		// A thrown dog is carried by its Rigidbody.
		if (m_bIsBeaten) {
			return;
		}

		Vector3 v3_pos = this.transform.position;
		v3_pos.z = v3_pos.z + m_fMoveSpeed * Time.deltaTime;
		this.transform.position = v3_pos;

		// A dog that ran past the player in another lane goes.
		if (v3_pos.z > PlayerControl.Pc.PlayerBody.position.z + 20f) {
			this.RemoveObstacle ();
		}
	}

	protected virtual void OnTriggerEnter (Collider other)
	{
		if (m_bIsBeaten) {
			// The thrown dog hits the boss.
			BossItemBase bossItem = BossControl.BC.GetBossItem ();
			if (bossItem && other.transform.root == bossItem.transform) {
				bossItem.PlayBehitAnim (1);
				Game.GetInstance ().BossDogSum++;
				this.RemoveObstacle ();
			}
			return;
		}

		GameGroud o_groud = other.transform.GetComponent<GameGroud> ();
		if (o_groud != null) {
			//加速移动小狗
			CreateInvokeToChangeSpeed ();
		} else if (other.gameObject.name.Equals ("playerBody")) {
			PlayerControl.Pc.PossiblePlayerDeathEvent (null, null, AnimManagerBase.EnAnimState.Die_4);
			CreateDeathPlayerEffect ();
			this.RemoveObstacle ();
		}
	}

	//点击小狗 把它扔回给boss
	protected virtual void OnMouseUp ()
	{
		if (m_bIsBeaten || BossControl.BC.m_bIsEnd) {
			return;
		}
		m_bIsBeaten = true;
		m_animManager.CrossFade (AnimManagerBase.EnAnimState.Beaten_1);

		// Thrown the other way at its running speed, on an arc that ends at the boss's hit point.
		m_fMoveSpeed = -m_fMoveSpeed;
		Vector3 v3_speed = BossControl.CalculaAttackBossSpeed (m_fMoveSpeed, this.transform.position);
		v3_speed.z = m_fMoveSpeed;
		Rigidbody body = this.rigidbody;
		body.useGravity = true;
		body.velocity = v3_speed;
	}

	protected override void OnChangeSpeedOnFloor ()
	{
		// On the road a dog runs at a fixed 18, faster than the player's 12 in the fight.
		base.m_fMoveSpeed = 18.0f;
	}

	protected void CreateDeathPlayerEffect ()
	{
		GameObject go_effect = SceneControl.Instance.LoadParticeResEffect ("effect", "Effects-zhadan", null);
		go_effect.transform.position = m_goRender.transform.position;
	}

	// The boss drives backwards, so its dogs are turned to face the player.
	public void SetDogFace (float angle)
	{
		this.transform.localEulerAngles = new Vector3 (0, angle, 0);
	}
}
