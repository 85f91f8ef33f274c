using UnityEngine;

/// <summary>
/// The boss that drives backwards after the player on the boss road and sends dogs at it.
/// BossControl adds it when the fight begins and again on a revive.
/// </summary>
public class BossViewAnJieBack : BossViewBase
{
	// The player is put this far along the first boss road, and the boss this far behind it.
	private const float m_fPlayerStartZ = 20f;
	private const float m_fBossBehind = 12f;

	// How many boss roads have been moved ahead of the player so far.
	private int m_nRoadTimes;

	void Awake ()
	{
		m_bossKindView = EnBossKind.BossAnJieBack;
		m_bIsStory = false;
		m_nRoadTimes = 0;

		PlayerControl.Pc.m_bIsPlayingBoss = true;
		// The boss roads run along +z from the origin.
		PlayerControl.Pc.Player.position = new Vector3 (0, 0, m_fPlayerStartZ);
		PlayerControl.Pc.Player.eulerAngles = Vector3.zero;
		Game.GetInstance ().MoveDirection = Vector3.forward;
		Game.GetInstance ().moveAxis = MoveAxis.Forword;

		string str_bossName = "player_boss_anjie";
		string str_bossPath = "models/Boss/" + str_bossName;
		ResourceHelper.Instantiate (str_bossPath, str_bossPath, delegate(string name, Object res) {
			GameObject bossObj = Object.Instantiate (res) as GameObject;
			bossObj.transform.name = str_bossName;
			bossObj.transform.position = new Vector3 (0, 0, m_fPlayerStartZ - m_fBossBehind);
			m_bossItem = bossObj.AddComponent<BossItemAnJieBack> ();
			m_bossItem.m_bossKindItem = EnBossKind.BossAnJieBack;
		}, true, false);

		Music.GetInstance ().Play (Music.MusicType.Boss, "voice_boss", true);
		Music.GetInstance ().Play (Music.MusicType.Bossrun, "voice_bosscar_run", true);
	}

	void Update ()
	{
		// Removed (a revive makes a new view) and waiting for its destruction at the end of the frame.
		if (null == m_bossItem) {
			return;
		}

		// BossItemAnJieBack.Start leaves the boss standing; from the first frame after it the boss
		// chases the player at the player's speed and sends its first dogs.
		if (!m_bossItem.m_bMoving) {
			m_bossItem.m_fMoveSpeed = Game.GetInstance ().moveSpeedState.getSpeed ();
			m_bossItem.m_bMoving = true;
			BossControl.BC.CreateObstacleInvoke ();
		}

		// Each time the player passes another 200 units, the road left behind is laid ahead.
		int nTimes = (int)((PlayerControl.Pc.Player.position.z - m_fPlayerStartZ) / 200f);
		while (m_nRoadTimes < nTimes) {
			m_nRoadTimes++;
			SceneControl.Instance.OnAddBossNextRoad (m_nRoadTimes);
		}
	}

	public override void RemoveBoss ()
	{
		// What is removed is destroyed at the end of the frame, and no longer acts in this one.
		foreach (BossObstacleBase obstacle in FindObjectsOfType (typeof (BossObstacleBase))) {
			obstacle.enabled = false;
		}
		BossObstacleManager.GetIntance ().RemoveAllObstacle ();
		if (m_bossItem) {
			m_bossItem.enabled = false;
			m_bossItem.RemovBossItme ();
		}
		m_bossItem = null;
	}
}
