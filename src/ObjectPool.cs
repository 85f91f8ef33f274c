using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps unused copies of loaded objects by name, inactive, so the next load of that name reuses one.
/// Made on first use; it and its copies go with the scene.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	private static ObjectPool instance;

	private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

	public static ObjectPool GetInstance()
	{
		if (instance == null)
			instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
		return instance;
	}

	// A pooled copy of key, active again, or null when there is none.
	public GameObject Get(string key)
	{
		List<GameObject> list;
		if (!pool.TryGetValue(key, out list))
			return null;
		while (list.Count > 0)
		{
			GameObject go = list[0];
			list.RemoveAt(0);
			if (go != null)
			{
				go.SetActive(true);
				return go;
			}
		}
		return null;
	}

	// Keeps go, inactive, as a copy of key.
	public void Add(string key, GameObject go)
	{
		if (go == null)
			return;
		List<GameObject> list;
		if (!pool.TryGetValue(key, out list))
			pool[key] = list = new List<GameObject>();
		go.SetActive(false);
		if (!list.Contains(go))
			list.Add(go);
	}

	// Destroys every pooled copy.
	public void Clear()
	{
		foreach (var key in new List<string>(pool.Keys))
			Clear(key);
		pool.Clear();
	}

	// Destroys the pooled copies of key.
	public void Clear(string key)
	{
		List<GameObject> list;
		if (!pool.TryGetValue(key, out list))
			return;
		foreach (var go in list)
			if (go != null)
				Destroy(go);
		list.Clear();
	}
}
