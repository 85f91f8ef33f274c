/*
 * Shows the player's star and diamond balances and is the entry point for changing them.
 * updateUIMoney asks DataManager to apply a signed amount, copies the resulting balances back into
 * dataAI and refreshes both labels. It then saves and either plays a gain effect or opens a
 * shortage panel. The top buttons switch panels by hiding the one named in
 * CharacterListPanel.accessName, showing the target and storing its name there. Two camera
 * components also narrow a camera's viewport symmetrically around a marker object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MoneyPanel : MonoBehaviour {
    public static MoneyPanel instance;
	private UILabel diamondLabel;
	private UILabel starLabel;

	private UIButton btnRank;
	public UIButton btnBack;

	private UIButton btnStar;
	private UIButton btnDiamond;


	private bool deductMoney;       //如果下次扣的钱比玩家钱多，则不扣，然后打开提示页面
	/// <summary>
	/// Stays true only through the first OnEnable, so that first zero-amount refresh neither saves
	/// nor plays the pay sound.
	/// </summary>
	private bool isFirstStart=true;
	void Awake () 
	{
        instance = this;
		diamondLabel = GameObject.Find ("MoneyDiamond").GetComponent<UILabel>();
		starLabel = GameObject.Find ("MoneyStar").GetComponent<UILabel>();

		//跳转订阅
		btnStar = transform.Find ("TopLeftSprite1/Button1").GetComponent<UIButton>();
		btnDiamond = transform.Find ("TopLeftSprite2/Button2").GetComponent<UIButton>();
	}//Awake

	void Start()
	{
		// The back and rank buttons are optional children and are wired only when present. The
		// star and diamond buttons are looked up unconditionally in Awake.
		if (transform.Find ("Btn_Back")) //从storePanel进入 可点击返回
		{
			btnBack = transform.Find ("Btn_Back").GetComponent<UIButton>();
			//如果是死亡后进入，则点击返回实则重开
			if(!PlayerControl.Pc)
			{
				EventDelegate.Add(btnBack.onClick,onBackBtnCallBack);

			}else {
				EventDelegate.Add(btnBack.onClick,ResureDeathPanel);//开启死亡窗口
			}



		}

		if (transform.Find ("Sprite/RankButton"))
		{
			btnRank = transform.Find ("Sprite/RankButton").GetComponent<UIButton>();
            EventDelegate.Add(btnRank.onClick, new EventDelegate.Callback(onRankBtnCallBack));
		}

		EventDelegate.Add(btnStar.onClick,onStarBtnEvent);
		EventDelegate.Add(btnDiamond.onClick,onDiamondBtnEvent);

	}//Start


	private void ResureDeathPanel()
	{
		UIManager.getInstance().activePanel("ShopMarkPanel",false,false,true);

		UIManager.getInstance().activePanel("PlayerDeathPanel",true,false,true);
	}

	private void onStarBtnEvent()
	{
		// When the shop is already current the switch is skipped, so a repeated press only
		// reselects the star tab.
		if (CharacterListPanel.accessName != "ShopMarkPanel")
		{
			UIManager.getInstance().activePanel(CharacterListPanel.accessName,false,false,true);
			UIManager.getInstance().activePanel("ShopMarkPanel",true,false,true);
			CharacterListPanel.accessName = "ShopMarkPanel";
		}
		ShopMarkPanel.instance.starBtnOn ();
	}

		private void onDiamondBtnEvent()
		{
			if (CharacterListPanel.accessName != "ShopMarkPanel")
			{
				UIManager.getInstance().activePanel(CharacterListPanel.accessName,false,false,true);
				UIManager.getInstance().activePanel("ShopMarkPanel",true,false,true);
				CharacterListPanel.accessName = "ShopMarkPanel";
			}
			ShopMarkPanel.instance.diamondBtnOn ();
		}
	private void onBackBtnCallBack()
	{
		Sound.getInstance ().Play ("voice_click", 1, false, true);
		// Hides whichever panel is current, then shows the character list and records it as
		// current.
		UIManager.getInstance().activePanel(CharacterListPanel.accessName,false,true,true);
		// 激活角色商界面时将其复位
		UIManager.getInstance().activePanel("CharacterListPanel",true,true,true);
		CharacterListPanel.accessName = "CharacterListPanel";
	}

	private void onRankBtnCallBack()
	{
		Sound.getInstance ().Play ("voice_click", 1, false, true);
        if (CharacterListPanel.accessName != "RankListPanel")
        {
			UIManager.getInstance().activePanel(CharacterListPanel.accessName,false,false,true);
            UIManager.getInstance().activePanel("RankListPanel",true,false,true);
            CharacterListPanel.accessName = "RankListPanel";
        }

	}

	void OnEnable()
	{
		//显示对应界面上的钱数
		updateUIMoney(DataManager.MoneyType.diamond,0);
		// Once cleared, later enables refresh through the same path but also save data.
		isFirstStart = false;

	}	
	public void ShowStarLabel()
	{
		starLabel.text =DataManager.instance.dataAI.star.ToString("n0");
	}
	
	public void ShowDiamondLabel()
	{
		diamondLabel.text = DataManager.instance.dataAI.diamond.ToString("n0");

	}

	/// <summary>
	/// Plays the purchase effect at the named child. It reuses a pooled instance or instantiates
	/// the resource, then after two seconds returns it to the pool under the same name used to
	/// fetch it.
	/// </summary>
	IEnumerator showGetMoneyEffect(string targetPath) 
	{
		Transform target = transform.Find (targetPath).GetComponent<Transform>();
		string eName = "Effects-goumai";
		string path = "effect/"+eName;
		if(Resources.Load(path) != null)
		{
			GameObject effectA = ObjectPool.GetInstance().Get(eName);
			if(effectA == null)
			{
				effectA =  (GameObject)GameObject.Instantiate(Resources.Load(path));
			}	
			effectA.transform.localPosition = target.transform.position;			
			effectA.transform.localScale = Vector3.one;			
			effectA.name = eName;
			yield return new WaitForSeconds(2f);
			ObjectPool.GetInstance().Add(effectA.name,effectA);
		}
	}

    /// <summary>
    /// 用于更改钱的ui以及钱的数据
    /// </summary>
    /// <param name="moneyType">金钱类型</param>
    /// <param name="money">+正数，-负数</param>
    /// <returns>是否成功</returns>
	public bool updateUIMoney (DataManager.MoneyType moneyType,int money,string payRmbKey = "")
	{

		// On success, dataAI and both labels are refreshed from DataManager's stored balances, not
		// from the amount passed in.
		if(DataManager.instance.upDataMoney(moneyType,money,payRmbKey))
		{
			DataManager.instance.dataAI.star = DataManager.instance.getDataMoney(DataManager.MoneyType.star);
			DataManager.instance.dataAI.diamond = DataManager.instance.getDataMoney(DataManager.MoneyType.diamond);
			ShowStarLabel();
			ShowDiamondLabel();
			// Saving and the pay sound are skipped during the first OnEnable refresh, and the
			// sound plays only for deductions.
			if(!isFirstStart)
			{
				DataManager.instance.SaveData ();
				if(money < 0)
				{	
					Sound.getInstance().Play ("voice_pay",1,false,true);
				}
			}
			
			
			// Gain effects play only for positive star or diamond amounts. RMB changes show no
			// effect.
			switch (moneyType) {
				case DataManager.MoneyType.star:
						if(money > 0)
						{
								StartCoroutine(showGetMoneyEffect("TopLeftSprite1"));
						}
						break;
				case DataManager.MoneyType.diamond:
						if(money > 0)
						{
								StartCoroutine(showGetMoneyEffect("TopLeftSprite2"));
						}
						break;
				case DataManager.MoneyType.RMB:
						break;
				}



			deductMoney = true;
		}else {
		// On failure a shortage panel opens for star or diamond, while RMB only logs.
		switch (moneyType) {
			case DataManager.MoneyType.star:
					UIManager.getInstance().activePanel("NoEnoughStar",true,false,true);
					UnityEngine.Debug.Log ("star不足！！");
					break;
			case DataManager.MoneyType.diamond:
					UIManager.getInstance().activePanel("NoEnoughDiamond",true,false,true);
					UnityEngine.Debug.Log ("diamond不足！！");
					break;
			case DataManager.MoneyType.RMB:
					UnityEngine.Debug.Log ("RMB不足！！");
					break;
			}

			deductMoney = false;
		}
	
    return deductMoney;
	}
}//class

//摄像机
public class CenterCamera : MonoBehaviour
{
	IEnumerator Start ()
	{
		// Waits one frame before reading the marker's position.
		yield return 0 ;
		GameObject sx = GameObject.Find ("SX");
		Camera cam = GameObject.Find("Camera").GetComponent<Camera> ();
		// cX is the marker's screen x as a fraction of the width. The viewport starts there and is
		// 1-2cX wide, so it is centred: a marker at 0.1 gives a viewport from 0.1 to 0.9.
		float cX = cam.WorldToScreenPoint (sx.transform.position).x / (Screen.width) ;
		//这个X是一个百分比值 新的x直接*Screen.width就行 
		float cW = 1-2*cX;
		camera.rect = new Rect (cX,0,cW,1);
		
	}
}
public class CenterCamera_Small : MonoBehaviour
{
	IEnumerator Start ()
	{
		yield return 0 ;
		// Centres the viewport in the same way as CenterCamera, measured from the SX2 marker.
		GameObject sx = GameObject.Find ("SX2");
		Camera cam = GameObject.Find("Camera").GetComponent<Camera> ();
		float cX = cam.WorldToScreenPoint (sx.transform.position).x / (Screen.width) ;
		//这个X是一个百分比值 新的x直接*Screen.width就行 
		float cW = 1-2*cX;
		camera.rect = new Rect (cX,0,cW,1);
		
	}
}
