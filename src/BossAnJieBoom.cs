using UnityEngine;

/// <summary>
/// A bomb the boss drops on the road.
/// </summary>
public class BossAnJieBoom : BossObstacleBase
{
}
