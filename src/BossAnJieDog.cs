using UnityEngine;

/// <summary>
/// A dog the boss sends at the player.
/// </summary>
public class BossAnJieDog : BossObstacleBase
{
	public AnimManagerBase m_animManager { get; protected set; }

	protected GameObject m_goRender;

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
	}

	protected virtual void OnMouseUp()
	{
	}

	protected void CreateDeathPlayerEffect()
	{
	}

	public void SetDogFace(float angle)
	{
	}
}
