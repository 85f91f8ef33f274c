using UnityEngine;

/// <summary>
/// Placeholder with empty Unity callbacks.
/// </summary>
public class ShopPanelPage2Panel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
        
	// Update is called once per frame
	void Update () {
	
	}
}
