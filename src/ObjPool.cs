/*
 * Keeps per-name lists of inactive, scene-surviving copies of a prefab so they can be handed out
 * and returned instead of created and destroyed. prepare fills a list, get takes from it, add puts
 * an object back under the name tagged on it, and unprepare destroys what the lists still hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjPoolItem
{
	public string name;
	public string url;
	public List<GameObject> objs = new List<GameObject>();
}

public class ObjPoolItemAllocate : MonoBehaviour
{
	/// <summary>
	/// Name of the pool list this copy came from; add uses it to find where to return the object.
	/// </summary>
	public string prefab_name;
	
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}

public class ObjPool
{
	protected static List<ObjPoolItem> pool = new List<ObjPoolItem>();
	
	public static void prepare(string name, string url, int count)
	{
		// ResourceHelper.Instantiate calls back before returning, so the copies exist by the time
		// prepare returns.
		ResourceHelper.Instantiate (name, url, delegate(string uname, UnityEngine.Object res) {
			
			ObjPoolItem item = new ObjPoolItem();
			item.name = name;
			item.url = url;
			for (int i = 0; i < count; ++i) {
				GameObject prefab = UnityEngine.Object.Instantiate(res) as GameObject;
				prefab.transform.localPosition = Vector3.zero;
				prefab.transform.localScale = Vector3.one;
				prefab.AddComponent<ObjPoolItemAllocate>().prefab_name = name;				
				GameObject.DontDestroyOnLoad(prefab);
				prefab.SetActive(false);
				item.objs.Add(prefab);
			}
			
			// A second prepare with the same name adds another list; get and add only ever use the
			// first one found.
			pool.Add(item);			
			
		});		

	}
	
	public static GameObject get(string name, string url)
	{
		ObjPoolItem item = pool.Find(delegate(ObjPoolItem obj) {
			return obj.name == name;
		});
		
		if (item != null) {
			if (item.objs.Count > 0) {
		
				// The object is handed out still inactive. Null is returned when the name is
				// unknown or its list is empty; url is not consulted.
				GameObject gameObj = item.objs.ToArray()[0];
				item.objs.RemoveAt(0);
				return gameObj;
				
			}
		}
		return null;
	}
	
	public static void add(GameObject gameObj)
	{
		ObjPoolItemAllocate poolItem = gameObj.GetComponent<ObjPoolItemAllocate>();
		
		ObjPoolItem item = pool.Find (delegate(ObjPoolItem obj) {
			return obj.name == poolItem.prefab_name;
		}); 
		
		if (item != null) {
			item.objs.Add(gameObj);

		} else {
			// Objects whose list no longer exists, such as after unprepare, are destroyed.
			GameObject.Destroy(gameObj);
		}
	}
	
	public static void unprepare()
	{
		// Only objects currently in the lists are destroyed; ones handed out by get survive until
		// they come back through add.
		foreach (var item in pool) {
			foreach (var gameObj in item.objs) {
				GameObject.Destroy(gameObj);
			}
		}		
		
		pool.Clear();
	}
}
