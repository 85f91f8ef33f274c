using UnityEngine;

/// <summary>
/// The boss of a fight: its model and its run on the boss road. BossControl adds one when the fight begins.
/// </summary>
public class BossViewBase : MonoBehaviour
{
	public EnBossKind m_bossKindView { get; protected set; }

	// While true the player can't be controlled.
	public bool m_bIsStory { get; protected set; }

	protected BossItemBase m_bossItem;

	public BossItemBase GetBossItem()
	{
		return m_bossItem;
	}

	public virtual void RemoveBoss()
	{
	}
}
