/*
 * A named, ordered list of resources that can be loaded one after another with progress callbacks
 * and later removed from ResourceLoader's cache.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ResourceGroupItem
{
	public string name;
	public string url;
}

public class ResourceGroup
{	
	public string name;
	public List<ResourceGroupItem> items = new List<ResourceGroupItem>();
	
	public ResourceGroup(string grpname)
	{
		this.name = grpname;
	}
	
	/// <summary>
	/// Names are kept unique by exact, case-sensitive match; a repeated name or a shader name is
	/// ignored.
	/// </summary>
	public void addItem(string name, string url)
	{
		if (items.Find(delegate(ResourceGroupItem obj) {
            return obj.name == name;
		}) != null) {
			
			return;
			
		}

        if (AssetBundleLoader.IsShader(name))
        {
            return;
        }

		ResourceGroupItem item = new ResourceGroupItem();
		item.name = name;
		item.url = url;
		this.items.Add(item);		
	
	}
	
	public void removeItem(string name)
	{
		ResourceGroupItem item = items.Find(delegate(ResourceGroupItem obj) {
			return obj.name == name;
		});
		
		if (item != null) {
			items.Remove(item);
		}		
		
	}
	
	
	/// <summary>
	/// Loads items one after another through recursive callbacks and reports progress 1-based, e.g.
	/// after the first of 3 items update_cb gets (1, 3, name). An empty group throws here; loadAll
	/// calls cb at once for it.
	/// </summary>
	public void load(int index, onResourceGroupLoadFinish cb, onResourceGroupLoadUpdate update_cb)
	{
		ResourceGroupItem item = items[index];
		// Instantiate calls back before returning, so the whole group loads in one chain of nested
		// calls whose depth grows with the item count.
		ResourceHelper.Instantiate(item.name, item.url, delegate(string name, UnityEngine.Object res) {
			// index is the callback's captured copy. After the increment it is both the number of
			// items done and the next item's position.
			index++;
			if (update_cb!= null) {
				update_cb(index, items.Count, name);
			}
			
			if (index >= items.Count){
				cb();
			} else {
				load(index, cb, update_cb);
			}
		}, false);		
	}
	
	public void loadAll(onResourceGroupLoadFinish cb, onResourceGroupLoadUpdate update_cb)
	{
		if (items.Count == 0) {
			cb();
			return;
		}
		load(0, cb, update_cb);	
	}
	
	public void unloadAll()
	{
		for (int i = 0; i < items.Count; i ++) {
			
			// Removes and cleans each item's entry among ResourceLoader's finished resources;
			// names not found there are skipped.
			ResourceLoader.getInstance().remove(items[i].name);
			
		}		
	}
}
