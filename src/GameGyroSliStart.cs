/*
 * Marks a gyro slide zone: the player's body entering starts the slide, and leaving ends it with
 * the same end event GameGyroSliEnd uses.
 */
using System;
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GameGyroSliStart" )]
public class GameGyroSliStart : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if ( other.gameObject.name.Equals ( "playerBody" ) )
		{
			PlayerControl.Pc.GameGyroSliStartEvent();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if ( other.gameObject.name.Equals ( "playerBody" ) )
		{
			PlayerControl.Pc.GameGyroSliEndEvent();
		}
	}
}
