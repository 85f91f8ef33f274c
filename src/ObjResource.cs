/*
 * An asset-bundle resource fetched through Unity's versioned cache. It exposes the bundle's main
 * asset as obj and passes it to registered callbacks when ResourceLoader finishes it.
 */
using System;

using UnityEngine;

public class ObjResource:Resource
{	
	protected int version;
	public bool needUnload;
	public UnityEngine.Object obj;

	public ObjResource(string name, string url, int version = 1,  bool needUnload = true):base(name,url)
	{
		this.version = version;
		this.needUnload = needUnload;
		// Loading starts at construction, so the WWW exists as soon as the object does.
		this.load();
	}
	
	protected override WWW getWWW() {
		
		// The cache is keyed by url and version, so a higher version makes Unity fetch the bundle
		// again.
		return WWW.LoadFromCacheOrDownload(url, version);        
	}
	
	public override bool implement()
	{
		if (base.implement()) {
			 // Everything went well
			if (this.www.error == null) {
				
				this.obj = this.www.assetBundle.mainAsset;
				
				this.parse(this.www.assetBundle);
				

				
				foreach(onLoaded cb in this.onLoadeds) {					
					this.notifyLoaded(cb);									
				}
					
				
			}
			
			// Cleared even after an error, so those callbacks are dropped without being called.
			this.onLoadeds.Clear();
			
			return true;
		}
		
		return false;
	}
	
	public virtual void parse(AssetBundle assetBundle)
	{
		
	}	
	
	public override void notifyLoaded(onLoaded cb)
	{
		cb(this.name, this.obj);
	}
		
	public override void clean()
	{		
		if (this.www != null) {
			if (this.www.assetBundle != null) {
				// Unload(false) frees the bundle but keeps assets already loaded from it alive.
				this.www.assetBundle.Unload(false);
			}
			this.www.Dispose();
			this.www = null;
			this.obj = null;
		}
	}		
	
}
