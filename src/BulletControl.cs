using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The machine gun of the Attack power-up, on playerBody while it lasts: every fireTime_f seconds
/// a trigger named "gunBullet" leaves the hand and flies ahead along the run; the obstacles it
/// touches break themselves (GameDeath, GameKeepDownObstacle, PropsNae).
/// </summary>
public class BulletControl : MonoBehaviour
{
	private float fireTime_f = 0.2f;
	private float bulletSpeed_f = 30f;
	/// <summary>
	/// How far ahead of the body a bullet flies before it is put away.
	/// </summary>
	private float maxLenght_f = 30f;
	private float effectLenght_f;
	private Vector3 handVec3 = new Vector3(0, 0.6f, 0);
	private List<Transform> bullets = new List<Transform>();

	void Start()
	{
		effectLenght_f = maxLenght_f;
		InvokeRepeating("Fire", 0f, fireTime_f);
	}

	private void Fire()
	{
		GameObject bullet = new GameObject("gunBullet");
		bullet.transform.position = transform.position + handVec3;
		bullet.AddComponent<BoxCollider>().isTrigger = true;
		// A kinematic body lets the bullet trigger the obstacles, which have none.
		Rigidbody rigid = bullet.AddComponent<Rigidbody>();
		rigid.isKinematic = true;
		rigid.useGravity = false;
		bullets.Add(bullet.transform);
		// Each new bullet flies the whole way again.
		effectLenght_f = maxLenght_f;
	}

	void Update()
	{
		Vector3 step = Game.GetInstance().MoveDirection * bulletSpeed_f * Time.deltaTime;
		for (int i = bullets.Count - 1; i >= 0; i--)
		{
			Transform bullet = bullets[i];
			bullet.position += step;
			if (PlayerControl.Pc.GetAxisDis(bullet) > effectLenght_f)
			{
				Destroy(bullet.gameObject);
				bullets.RemoveAt(i);
			}
		}
	}

	// Stops firing and puts the flying bullets away.
	public void CloseTimer()
	{
		CancelInvoke("Fire");
		for (int i = 0; i < bullets.Count; i++)
		{
			Destroy(bullets[i].gameObject);
		}
		bullets.Clear();
	}

	// A bullet broke an obstacle at hit: the shot ends there, so no bullet flies on past it.
	public void OnChangeEffectLenght(Vector3 hit)
	{
		effectLenght_f = Vector3.Dot(hit - transform.position, Game.GetInstance().MoveDirection);
	}
}
