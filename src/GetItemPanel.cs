/*
 * Panel that adds nothing to the base activation and deactivation.
 */
using UnityEngine;

public class GetItemPanel : PanelBase {

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }
}
