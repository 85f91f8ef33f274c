/*
 * When the player's body enters, clears the object pool and loads MainScene.
 */
using UnityEngine;

[AddComponentMenu( "Zalrinor/Item/GoNext" )]
public class GoNext : MonoBehaviour 
{
	private void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject.name.Equals ( "playerBody" ) )
		{
			ObjectPool.GetInstance().Clear();
			Application.LoadLevel("MainScene");
		}
	}
}
