/*
 * When the player's body enters, passes this trigger's world position to the player's
 * ResMoveEvent.
 */
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GameObstacleSides" )]
public class GameObstacleSides : MonoBehaviour 
{
	private void OnTriggerEnter(Collider other) 
	{
		if( !other.gameObject.name.Equals( "playerBody" ) )
		{
			return ;
		}
		//可移动闪现状态
		PlayerControl.Pc.ResMoveEvent( transform.position );
	}
}
