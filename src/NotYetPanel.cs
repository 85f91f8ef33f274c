/*
 * Hides the NotYetPanel panel when it is clicked.
 */
using UnityEngine;

public class NotYetPanel : MonoBehaviour
{
	
	private void OnClick()
	{
		UIManager.getInstance().activePanel("NotYetPanel", false, false);
	}
}
