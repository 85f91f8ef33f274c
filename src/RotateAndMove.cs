/*
 * It spins its object each frame at rotate × 200 degrees per second; for example, (0,1,0) turns
 * 200°/s around Y.
 */
using UnityEngine;

//自转 使用

[AddComponentMenu("Baba/Item/RotateAndMove")]
public class RotateAndMove : MonoBehaviour {

	Transform trans;
	public Vector3 rotate;
	
	void Start () {
		trans =this.transform;
	
	}
	
	void Update () {

		//自转
		trans.Rotate(rotate*200f*Time.deltaTime);	
		
	}
}
