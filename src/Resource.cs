/*
 * Base state machine for one fetched file. It goes to LOADING when load creates the WWW, to LOADED
 * when a later load call sees the WWW done or failed, and to FINI after implement. Subclasses run
 * the callbacks kept in onLoadeds during implement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Resource {
	
	public string name;
	public string url;
	
	public ResourceStatus status;
	public WWW www;
	public string error;	
	
	protected List<onLoaded> onLoadeds = new List<onLoaded>();
	
	public Resource() {
		
	}
	
	public Resource(string name, string url)
	{
		
		this.name = name;
		string path = ResourceLoader.getBasePath();
		if (path.EndsWith("/"))
		{
			// One trailing slash is cut so the join yields a single one, e.g. base ".../android/"
			// and url "ui/a.dat" give ".../android/ui/a.dat".
			path = path.Substring(0,path.Length-1);
		}		
		this.url = path + "/"+ url;
		
		this.status = ResourceStatus.RS_INIT;
	
	}
	
	~Resource()
	{
	}
	
	protected virtual WWW getWWW()
	{
		return new WWW(this.url);        
	}	
	
	public void load()
	{
		// load must be called again while loading to notice completion; in LOADED or FINI it does
		// nothing.
		if (this.status == ResourceStatus.RS_INIT) {
			
			this.error = null;
			this.status = ResourceStatus.RS_LOADING;
			this.www = this.getWWW();			
				
		}  
		else if (this.status == ResourceStatus.RS_LOADING) {
            
			if (this.www.isDone) {
                
				this.status = ResourceStatus.RS_LOADED;
			}			
			if (this.www.error != null) {

				this.status = ResourceStatus.RS_LOADED;
				this.error = this.www.error;
				Debug.Log("Failed: " + this.name +",url:" + this.url+",error:"+ this.error);

			}
		}		
	}
	
	public void addLoadedDelegate(onLoaded cb)
	{
		// Null callbacks are ignored, so callers may pass null freely.
		if (cb == null) {
			return;
		}
		this.onLoadeds.Add(cb);
	}
	
	public virtual bool implement() {
		// Returns true exactly once, moving LOADED to FINI; later calls return false.
		if (this.status == ResourceStatus.RS_LOADED) {
			if (this.error == null) {
			} else {
				Debug.LogError("Load: "+ this.name +",error:" + this.error);
			}
			
			this.status = ResourceStatus.RS_FINI;
			
			return true;
		}
		
		return false;
	}
	
	public virtual void notifyLoaded(onLoaded cb)
	{
	}
		
	public virtual void clean()
	{
		
	}
}
