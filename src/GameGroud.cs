/*
 * Ground trigger: moves its object to layer 14, the layer HeightControl raycasts against, and
 * reports a ground touch to the player whenever the player's body enters.
 */
using UnityEngine;

[AddComponentMenu ("Zalrinor/Item/GameGroud")]
public class GameGroud : MonoBehaviour 
{
	void Start()
	{
		gameObject.layer = getLayerNum();											//0821添加层级过滤技术
	}

	protected int getLayerNum()
	{
		return 14;
	}
	
	//碰撞检测
	protected virtual void OnTriggerEnter(Collider other) 
	{
        if (!other.gameObject.name.Equals("playerBody"))
            return;
        
        PlayerControl.Pc.OnTriggerGroundEvent();
	}	
}
