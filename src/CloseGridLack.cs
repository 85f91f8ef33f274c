/*
 * Clicking this object hides its parent, closing the enclosing popup.
 */
using UnityEngine;

public class CloseGridLack : MonoBehaviour {


    void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
