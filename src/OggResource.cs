/*
 * Loads an audio clip from the raw assets path and passes it to registered callbacks once
 * finished.
 */
using UnityEngine;

public class OggResource : Resource {
	
	protected bool threeD;
	AudioClip clip;

	public OggResource(string name, string url, bool threeD = false) {
		this.threeD = threeD;
		
		this.name = name;
		// The parameterless base constructor is used, so url is built from the raw base path
		// rather than the android subfolder the other base constructor would use.
		this.url = ResourceLoader.getRawBasePath()+ "/"+ url; 
		
		this.status = ResourceStatus.RS_INIT;
		
		this.load();
	}
	
	public override bool implement() {
		
		if (base.implement()) {
			
			// threeD selects whether the clip is created as a 3D sound.
			clip = this.www.GetAudioClip(threeD);
			
			this.parse(clip);
			foreach(onLoaded cb in this.onLoadeds) {
				this.notifyLoaded(cb);
			}
			
			
			this.onLoadeds.Clear();
			
			return true;
		}
		
		
		return false;
	}	
	
	public virtual void parse(AudioClip audio)
	{
		
	}	
	
	public override void notifyLoaded(onLoaded cb)
	{
		cb(this.name, clip);
	}
		
	public override void clean()
	{
		this.www.Dispose();
	}
	
}
