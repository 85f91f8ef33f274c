using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Click handler with no cases; does nothing.
/// </summary>
public class ShopPanelPage1PanelAction : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        string btnName = transform.name;

        switch(btnName)
        {
            default:
                break;
        }

    }
}
