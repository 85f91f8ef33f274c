/*
 * Plain component holding three public string fields; it has no behaviour of its own.
 */
using UnityEngine;

[AddComponentMenu( "Zalrinor/Sign/LogicSign" )]
public class LogicSign : MonoBehaviour 
{
	public string TurnLogicSign;
	public string MoveSpeed;
	public string CanMoveDis;
}
