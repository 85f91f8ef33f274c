/*
 * Click handler that opens the login panel and closes the character list.
 */
using UnityEngine;

public class CharacterListPanelAction : MonoBehaviour
{
	void OnClick()
	{
		UIManager.getInstance().activePanel("LoginPanel", true, false, true);
		CharacterListPanel.instance.close();
	}
}
