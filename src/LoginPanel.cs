/*
 * Login panel that loads quest and character configs from local data on start.
 */
using UnityEngine;

public class LoginPanel : PanelBase {

	
	private void Start()
	{
	  QuestConfig.loadFromLocal();
	  CharacterConfig.loadFromLocal();
	}
	
	
	public override void activePanel()
	{
		base.activePanel();
	}
	public override void deactivePanel()
	{
		base.deactivePanel();
	}
}
