using UnityEngine;

/// <summary>
/// The boss that drives backwards ahead of the player and sends dogs at it.
/// </summary>
public class BossViewAnJieBack : BossViewBase
{
}
