/*
 * Ends the player's gyro slide when the player's body enters this trigger.
 */
using System;
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GameGyroSliEnd" )]
public class GameGyroSliEnd : MonoBehaviour
{	
	private void OnTriggerEnter(Collider other)
	{
		if ( other.gameObject.name.Equals ( "playerBody" ) )
		{
			PlayerControl.Pc.GameGyroSliEndEvent();
		}
	}
}
