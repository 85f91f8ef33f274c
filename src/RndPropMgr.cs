/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class RndPropMgr : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
