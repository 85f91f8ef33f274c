/*
 * Quest list panel that wires its back button and shows the current diamond and star totals.
 */
using UnityEngine;

public class QuestListPanel : PanelBase {
	


	// Use this for initialization
	void Start () {
        UIButton btnBack = transform.Find("BackButton").GetComponent<UIButton>();
        // The back button routes to CharacterListPanel, whose instance must exist before this
        // Start.
        EventDelegate.Add(btnBack.onClick, CharacterListPanel.instance.BackBtnEvent);
        updateUIMoney();	
	}

    public override void activePanel()
    {
        base.activePanel();
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }


    void updateUIMoney()
    {
        UILabel diamond = GameObject.Find("MoneyDiamond").GetComponent<UILabel>();
        UILabel star = GameObject.Find("MoneyStar").GetComponent<UILabel>();
        // Format n0 adds group separators with no decimals, e.g. 12345 becomes 12,345 under an
        // English culture.
        diamond.text = DataManager.instance.getDataMoney(DataManager.MoneyType.diamond).ToString("n0");
        star.text = DataManager.instance.getDataMoney(DataManager.MoneyType.star).ToString("n0");
    }
}
