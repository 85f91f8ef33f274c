/*
 * Plays a click sound and shows the NotYetPanel panel when clicked.
 */
using UnityEngine;

public class NotYetPanelAction : MonoBehaviour
{
	void OnClick()
	{
		Sound.getInstance().Play("voice_click");
		UIManager.getInstance().activePanel("NotYetPanel", true, false);
	}
}
