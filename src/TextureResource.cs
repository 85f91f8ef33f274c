/*
 * A resource that, once loaded, hands its WWW texture to the parse hook; no callbacks are
 * notified.
 */
using UnityEngine;

public class TextureResource : Resource {
	public TextureResource(string name, string url) : base(name, url) {

	}
	
	public override bool implement() {
		
		if (base.implement()) {
			
			this.parse(this.www.texture);			
			return true;
		}
		
		return false;
	}
	
	public virtual void parse(Texture2D texture)
	{
		
	}
	
}
