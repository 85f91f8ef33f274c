/*
 * A lazily created singleton that maps increasing integer ids to obstacle GameObjects. Adding
 * returns a new id. Removing by id destroys one object. RemoveAllObstacle destroys every object
 * and restarts ids at 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossObstacleManager
{
	protected static BossObstacleManager intance;
	private int m_nMaxId;
	private Dictionary<int, GameObject> m_obstacleDic = new Dictionary<int, GameObject> ();

	private BossObstacleManager ()
	{
		this.m_nMaxId = 0;
	}

	public static BossObstacleManager GetIntance ()
	{
		if (intance == null) {
			intance = new BossObstacleManager ();
		}
		return intance;
	}

	//记录新生成的障碍物id
	private int GetNewId ()
	{
		// Ids are handed out in order: 0, 1, 2 and so on.
		int n_id = m_nMaxId;
		m_nMaxId += 1;
		return n_id;
	}

	public int AddObstacleToDictionary (GameObject gobj_obstacle)
	{
		int n_id = this.GetNewId ();
		m_obstacleDic.Add (n_id, gobj_obstacle);
		return n_id;
	}

	//移除一个机关
	public void RemoveObstacle (int n_id)
	{
		if (m_obstacleDic.ContainsKey (n_id)) {
			GameObject gobj_obstacle = m_obstacleDic [n_id];
			// An entry whose GameObject is already destroyed fails this test and stays in the
			// dictionary.
			if (gobj_obstacle) {
				m_obstacleDic.Remove (n_id);
				GameObject.Destroy (gobj_obstacle);
			}
		}
	}

	//移除所有的机关
	public void RemoveAllObstacle ()
	{
		foreach (KeyValuePair<int, GameObject> kvp in m_obstacleDic) {
			GameObject.Destroy (kvp.Value);
		}
		
		m_obstacleDic.Clear ();
		// Restarting at 0 cannot collide with old keys, because the dictionary was just emptied.
		m_nMaxId = 0;
	}
}
