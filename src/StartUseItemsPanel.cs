/*
 * Offers two consumable items at the start of a run. Start reads the item ids from ItemMannger and
 * the owned counts from DataManager, shows the counts, and hides any button whose count is zero or
 * less. Pressing a button sets a Game flag and triggers the matching MainScenePanel effect. It
 * then hides itself, so each item is used at most once while the panel lives, and removes one from
 * stock.
 */
using UnityEngine;
[AddComponentMenu("Zalrinor/UI/Panel/StartUseItemsPanel")]
public class StartUseItemsPanel : PanelBase {

	private UIButton upNeDbItem_btn;
	
	private UIButton starlessItem_btn;

	private int upNeDbItemId_i;

	private int starlessItemId_i;

	// Use this for initialization
	void Start () {
	
		upNeDbItem_btn = transform.Find ("item1").GetComponent<UIButton> ();
		
		EventDelegate.Add(upNeDbItem_btn.onClick, upNeDbItemBtnCallback);

		starlessItem_btn= transform.Find ("item2").GetComponent<UIButton> ();
		
		EventDelegate.Add(starlessItem_btn.onClick, starlessItemBtnCallback);


		UILabel upNeDbItemCount_lab=transform.FindChild ("item1/count_lab").GetComponent<UILabel> ();

		UILabel starlessItemCount_lab=transform.FindChild ("item2/count_lab").GetComponent<UILabel> ();

		upNeDbItemId_i = ItemMannger.instance.naeBroadItem_constId;
		starlessItemId_i = ItemMannger.instance.starlessItem_constId;
		int upNeDbItemCount_i=DataManager.instance.getDataToolAoto(upNeDbItemId_i);
		int starlessItemCount_i=DataManager.instance.getDataToolAoto(starlessItemId_i);
		upNeDbItemCount_lab.text = upNeDbItemCount_i.ToString ();
		starlessItemCount_lab.text = starlessItemCount_i.ToString ();

		if(upNeDbItemCount_i<=0)
		{
			upNeDbItem_btn.gameObject.SetActive(false);
		}

		if(starlessItemCount_i<=0)
		{
			starlessItem_btn.gameObject.SetActive(false);
		}

	}

	private void upNeDbItemBtnCallback()
	{
		Game.GetInstance ().isUseBroad_b = true;
		// Hiding the button before the stock change means a second press cannot consume another
		// item.
		PlayerControl.Pc.NaeCasualEvent (0);
		MainScenePanel.Msp.addFixNaeDbWithEffect();

		upNeDbItem_btn.gameObject.SetActive(false);

		DataManager.instance.upDataToolAoto(upNeDbItemId_i,-1);
	}

	private void starlessItemBtnCallback()
	{
		Game.GetInstance ().isUseStarless_b = true;

		MainScenePanel.Msp.ShowDoubleSatrSpr ();

		MainScenePanel.Msp.DoubleStarWithEffect ();

		starlessItem_btn.gameObject.SetActive(false);

		DataManager.instance.upDataToolAoto(starlessItemId_i,-1);
	}

	public override void activePanel ()
	{
		base.activePanel ();
	}

	public override void deactivePanel ()
	{
		base.deactivePanel ();
	}

}
