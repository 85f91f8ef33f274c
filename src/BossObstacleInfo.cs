/*
 * Describes one obstacle to spawn: its kind, the road index used as its x position, and its
 * distance from the boss.
 */
using UnityEngine;

public enum BossObstacleKind
{
	BOOM,
	DOG,
	PILLAR,
	NODE,
	RED_DOG,
}

public class BossObstacleInfo
{
	public BossObstacleKind m_obstacleKind;
	public int m_nRoadIndex;    //道路
	public int m_nBornDis;      //出生的位置 就是生成的障碍物距离boss的值
	
	public BossObstacleInfo (BossObstacleKind en_kind, int n_roadIndex, int n_bornDis = 0)
	{   
		m_obstacleKind = en_kind;
		m_nRoadIndex = n_roadIndex;
		m_nBornDis = n_bornDis;
	}
}
