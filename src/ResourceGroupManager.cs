/*
 * Single shared registry of resource groups keyed by name. createGroup builds a group from the
 * group list's entry on the first request and returns the same object afterwards.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ResourceGroupManager
{
	protected static ResourceGroupManager _instance;
	
	protected List<ResourceGroup> grps = new List<ResourceGroup>();
	
	public static ResourceGroupManager getInstance()
	{
		if (_instance == null) {
			_instance = new ResourceGroupManager();
		}
		
		return _instance;
	}
	
	public ResourceGroup createGroup(string name)
	{
		ResourceGroup grp = grps.Find(delegate(ResourceGroup obj) {
			return obj.name == name;
		});
		
		// An existing group is returned as it is, without reading the group list again.
		if (grp != null) {
			return grp;
		}
		
		grp = new ResourceGroup(name);
		grps.Add(grp);
		
		
		// Null when the group list has no such group, leaving this group empty.
		Schemas.resourceVersionFilter filter = ResourceConfig.findGroupResource(name);
		
		
		if (filter != null) {
			// Group entries separate members with ',' and each member serves as both name and url,
			// e.g. "a,b" gives items a and b.
			string[] urls = filter.require.Split(new char[] {','});
			
			for (int i = 0; i < urls.Length; ++i) {
				grp.addItem(urls[i], urls[i]);
			}
		}	
		
		
		return grp;
	}
	
	public void removeGroup(string name, bool clean)
	{
		ResourceGroup grp = grps.Find(delegate(ResourceGroup obj) {
			return obj.name == name;
		});
		
		if (grp != null) {
			// With clean set, the group's items are also unloaded; otherwise they stay in
			// ResourceLoader.
			if (clean) {
				grp.unloadAll();
			}
			
			this.grps.Remove(grp);
		}		
	}
	
	
	
}
