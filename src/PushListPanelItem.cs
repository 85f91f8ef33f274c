/*
 * Fills one push list entry by passing its icon, label and button names to
 * PanelBase.setChildSpriteName for the matching child.
 */
using UnityEngine;

[AddComponentMenu("Zalrinor/UI/Panel/PushListPanelItem")]
public class PushListPanelItem : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}
	private void OnDestroy(){
	}

	public void SetPushListPanelItem(string iconName, string labelName, string buttonName)
	{
		PanelBase.setChildSpriteName (this.transform, "PushIconSprite", iconName);	
		PanelBase.setChildSpriteName (this.transform, "PushLabel", labelName);
		PanelBase.setChildSpriteName (this.transform, "PushButton", buttonName);
	}

	
}
