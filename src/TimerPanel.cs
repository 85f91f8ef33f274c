/*
 * A panel with no behaviour beyond PanelBase activation and deactivation.
 */
using UnityEngine;


[AddComponentMenu("Zalrinor/UI/Panel/TimerPanel")]
public class TimerPanel : PanelBase {


	public override void activePanel ()
	{
		base.activePanel ();

		
	}
	
	public override void deactivePanel ()
	{
		base.deactivePanel ();
		
		
	}
}
