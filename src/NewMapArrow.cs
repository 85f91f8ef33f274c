/*
 * Gives the arrow a 5-unit box collider, and when the player body leaves it, detaches the arrow's
 * parent and returns that parent to the object pool.
 */
using UnityEngine;

public class NewMapArrow : MonoBehaviour {
	
	void Awake()
	{
		BoxCollider bc =transform.GetComponent<BoxCollider>();
		if (bc == null) {
			bc = transform.gameObject.AddComponent<BoxCollider>();
		}
		bc.size = Vector3.one * 5.0f;
	}
	
	void OnTriggerExit(Collider other) {
		if (!other.gameObject.name.Equals("playerBody")) {
			return;
		}
		Transform parent = transform.parent;
		if (parent.parent != null) {
			parent.parent = null;
		}
		ObjectPool.GetInstance().Add(parent.name, parent.gameObject);
	}
}
