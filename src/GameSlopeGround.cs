using UnityEngine;

public class GameSlopeGround : GameGroud 
{
	// Use this for initialization
	void Start () 
	{
		// Must match GameGroud's layer so height raycasts still hit slopes.
		gameObject.layer = getLayerNum();				//0821添加层级过滤技术
	}
	
	override protected void OnTriggerEnter(Collider other) 
	{
		base.OnTriggerEnter (other);
	}
}
