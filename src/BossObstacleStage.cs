/*
 * Serializable data for stage layouts: all stages hold stage infos, which hold stage items, which
 * hold obstacle entries, each with a position index and a kind (default NODE). Start does nothing,
 * and nothing here reads the data.
 */
using System;
using UnityEngine;

public class BossObstacleStage : MonoBehaviour
{
	[Serializable]
	public class BossObstacleItem
	{
		public int m_nPosIndex;
		public BossObstacleKind m_enKind = BossObstacleKind.NODE;
	}

	[Serializable]
	public class BossStageItem
	{
		public BossObstacleItem[] m_obstacleItem;
	}

	[Serializable]
	public class BossStageInfo
	{
		public BossStageItem[] m_stageItem;    
	}

	[Serializable]
	public class BossAllStage
	{
		/// <summary>
		/// Starts as three empty slots.
		/// </summary>
		public BossStageInfo[] m_stageInfo = new BossStageInfo[3];
	
	}

	public BossAllStage m_allStage;
	// Use this for initialization
	void Start ()
	{
	
	}
}
