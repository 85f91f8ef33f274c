/*
 * Static entry points for getting resources. Plain assets load synchronously from Unity's
 * Resources folder. Audio goes through ResourceLoader when Resources has no match, and asset
 * bundles go through ResourceLoader's cache by name. A list of numbered resource version paths is
 * also kept, along with the highest id seen.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;

public class ResourceVersionPath
{
	public int id;
	public string path;
	public int version;
}

public class ResourceHelper
{
	protected static List<ResourceVersionPath> resVersions = new List<ResourceVersionPath>();
	/// <summary>
	/// Highest id ever added; clearAllResourceVersions leaves it unchanged.
	/// </summary>
	protected static int maxResId = 0;
	
	public static void addResourceVersionPath(ResourceVersionPath res)
	{
		if (maxResId < res.id) {
			maxResId = res.id;
		}
		
		resVersions.Add (res);
	}
	
	public static void addResourceVersionPath(int id, string path, int version)
	{
		ResourceVersionPath res = new ResourceVersionPath ();
		res.id = id;
		res.path = path;
		res.version = version;
		
		ResourceHelper.addResourceVersionPath (res);
	}
	
	/// <summary>
	/// Returns the first entry in insertion order whose id exceeds cur_id. That is the next id only
	/// if entries were added in ascending order; e.g. with ids 1, 2, 3, cur_id 1 gives 2 and cur_id
	/// 3 gives null.
	/// </summary>
	public static ResourceVersionPath getNextResourceVersionPath(int cur_id)
	{
		if (cur_id >= maxResId) {
			return null;
		}
		
		if (resVersions.Count == 0)
		{
			return null;
		}
	
		foreach (var res in resVersions) {
			if (res.id > cur_id) {
				return res;
			}
		}

		return null;
	}
	
	public static ResourceVersionPath[] getAllResourceVersionPath()
	{
		return resVersions.ToArray ();
	}
	
	public static void clearAllResourceVersions()
	{
		resVersions.Clear ();
	}
		
	public static void Instantiate(string name, string url, onLoaded cb, bool auto_clean = true, bool resource_only = false)
	{
		// Either branch loads url from Resources synchronously and calls cb before returning,
		// passing null when nothing is found.
		if (resource_only) {
			
			UnityEngine.Object res = Resources.Load(url);
			cb(name, res);
			
		}  else {

			UnityEngine.Object res = Resources.Load(url);
			cb(name, res);
			
		}

	}

	public static void LoadMp3(string name, string url, onLoaded cb, bool threeD = false)
	{
		UnityEngine.Object res = Resources.Load(url);
		
		if (res != null) {
			
			cb(name, res);
			res = null;
			
		} else {
			// When Resources has no match, a resource already cached under name has cb called at
			// once with what it holds. Otherwise an OggResource is queued, and cb runs when
			// ResourceLoader.loadAll finishes it.
			Resource resource = ResourceLoader.getInstance().getResource(name);
			
			if (resource == null) {
				ResourceLoader.getInstance().addOggResource(name, url, cb, threeD);
			} else {
				resource.notifyLoaded(cb);
			}					
		}

	}
	
	public static WWW LoadWWW(string name, string url, int version = 1)
	{
		Resource resource = ResourceLoader.getInstance().getResource(name);

		if (resource == null) {

			resource = ResourceLoader.getInstance().addObjResource(name, url, null, version, false);
			
		}  else if (resource.www == null || resource.www.assetBundle == null) {
			// An entry whose WWW was cleaned or has no bundle is replaced. remove only affects
			// finished entries, so an entry still pending is found again by addObjResource and
			// returned unchanged.
			Debug.Log("reload again:" + url);

			ResourceLoader.getInstance().remove(name);
			resource = ResourceLoader.getInstance().addObjResource(name, url, null, version, false);
		}

		return resource.www;
				
	}
	
	public static ObjResource LoadObj(string name, string url, int version = 1)
	{
		Resource resource = ResourceLoader.getInstance().getResource(name);

		if (resource == null) {

			resource = ResourceLoader.getInstance().addObjResource(name, url, null, version, false); 
			
		}  else if (resource.www == null || resource.www.assetBundle == null) {
			Debug.Log("reload again:" + url);
			ResourceLoader.getInstance().remove(name);
			resource = ResourceLoader.getInstance().addObjResource(name, url, null, version, false);
		}

		// LoadObj follows the same reuse rule as LoadWWW; the result is null when the entry under
		// name is not an ObjResource.
		return resource as ObjResource;
				
	}
}
