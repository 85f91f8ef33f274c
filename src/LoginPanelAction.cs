/*
 * Handles login-screen clicks by button name; LoginButton swaps to the character list, and
 * CloseButton does nothing.
 */
using UnityEngine;

public class LoginPanelAction : MonoBehaviour {

	void OnClick()
	{
		switch (transform.name)
		{
			case "LoginButton":
				UIManager.getInstance().activePanel("CharacterListPanel", true);
				UIManager.getInstance().activePanel("LoginPanel", false, false);
			break;
			
			case "CloseButton":
			break;
		}

		
	}
	
}
