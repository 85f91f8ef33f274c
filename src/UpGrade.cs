/*
 * When the player body enters this trigger, calls MainCameControl.Mc.ResetCamAnchor with 0, 0 and
 * 0.5.
 */
using UnityEngine;

public class UpGrade : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("playerBody"))
        {
            MainCameControl.Mc.ResetCamAnchor(0, 0, 0.5f);
        }
    }
}
