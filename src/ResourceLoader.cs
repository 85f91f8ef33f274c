/*
 * Single shared loader that keeps pending resources in a list and finished ones in a dictionary
 * keyed by lower-cased name. addObjResource and addOggResource create a resource, which starts
 * downloading at once, or attach a callback to a pending one with the same name. loadAll then
 * advances all pending ones, runs their implement step and moves them into the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;

public class ResourceLoader
{
	protected static ResourceLoader instance;
	
	protected List<Resource> resources = new List<Resource>();
	protected Dictionary<string, Resource> loaded = new Dictionary<string, Resource>();
	
	public static ResourceLoader getInstance()
	{
		if (instance == null) {
			
			instance = new ResourceLoader();
			
		}
		
		return instance;
	}	
	
	public static string getRawBasePath()
	{
		// A jar: URL pointing inside the package at Application.dataPath; getBasePath adds the
		// android subfolder used for bundles.
		return "jar:file://"+ Application.dataPath +"!/assets";
	}

	public static string getBasePath()
	{
		return "jar:file://"+ Application.dataPath +"!/assets/android";
	}
	
	protected void addResource(Resource res)
	{
		this.resources.Add(res);
	}
	
	public Resource addObjResource(string name, string url, onLoaded cb, int version, bool needUnload)
	{
		// Only pending resources are searched, so a name that is already finished gets a new
		// resource, which replaces the old one when it completes.
		Resource res = this.resources.Find(delegate(Resource x) {
			return x.name.ToLower() == name.ToLower();
		});
		
		if (res != null) {
			
			if (cb != null) {
				res.addLoadedDelegate(cb);
			}
						
		} else {
			
			// ".dat" is appended, e.g. url "ui/main" becomes the base path plus "/ui/main.dat".
			res = new ObjResource(name, url+".dat", version, needUnload);
			
			if (cb != null) {
				res.addLoadedDelegate(cb);
			}
		
			this.addResource(res);		
		}
		
		return res;
	}

	public void addOggResource(string name, string url, onLoaded cb, bool threeD = false)
	{
		Resource res = this.resources.Find(delegate(Resource x) {
			return x.name.ToLower() == name.ToLower();
		});
		
		if (res != null) {
			
			res.addLoadedDelegate(cb);
			
		} else {
			
			res = new OggResource(name, url, threeD);
			
			res.addLoadedDelegate(cb);
			
			this.addResource(res);			
			
		}
	}
	
	public void removeAll()
	{
		foreach (var key in this.loaded) {
			this.loaded[key.Key].clean();
			
		}
		
		this.loaded.Clear();
		
	}

	public void remove(string name)
	{
		 if (this.loaded.ContainsKey(name.ToLower())) {
			this.loaded[name.ToLower()].clean();
			this.loaded.Remove(name.ToLower());
		}		
	}
	
	public Resource getResource(string name)
	{
		
		// Finished entries take precedence; otherwise a pending one is returned, which may still
		// be loading.
		if (!this.loaded.ContainsKey(name.ToLower())) {
		
			Resource res = this.resources.Find(delegate(Resource x) {
				return x.name.ToLower() == name.ToLower();
			});		
			
			return res;
		}
		
		
		return this.loaded[name.ToLower()];
	}
	
	/// <summary>
	/// Each call advances pending resources one step. It returns true once none is pending, and
	/// returns true at once when none was ever added.
	/// </summary>
	public bool loadAll()
	{
		if (this.resources.Count == 0) {
			return true;
		}
		
		List<Resource> ress = this.resources.FindAll(delegate(Resource x) {
			return x.status == ResourceStatus.RS_LOADING;
		});
		
		foreach (var res in ress) {
			
			// Moves LOADING resources to LOADED once their WWW is done or has failed.
			res.load();
		}
		
		List<Resource> ress2 = this.resources.FindAll(delegate(Resource x) {
			return x.status == ResourceStatus.RS_LOADED;
		});		
		
		foreach (Resource res2 in ress2) {
			res2.implement();
			// A resource loaded earlier under the same lower-cased name is cleaned and replaced.
			this.remove(res2.name);
			this.loaded.Add(res2.name.ToLower(), res2);
			resources.Remove(res2);
		}

		// Anything already finished but still listed is dropped.
		List<Resource> ress3 = this.resources.FindAll(delegate(Resource x) {
			return x.status == ResourceStatus.RS_FINI;
		});		
		
		foreach (Resource res3 in ress3) {
			resources.Remove(res3);
		}		
		
		return this.resources.Count == 0;
	}
	
}
