/*
 * Builds a character-selection screen from two NGUI grids, a large view and a small strip. Each
 * grid holds one model per entry of CharacterManager's character list, and each model has a
 * matching shadow. When a grid finishes centering, onFinished reads the selected index from the
 * small grid's centered object. It then refreshes the info labels, level stars, price,
 * start-button sprite and highlighted shadow for that index. The price worked out in updateCMsg is
 * kept in moneyType and money; ClickLevel charges it through MoneyPanel, and ShowMyKing then
 * raises the level. Bottom-menu handlers swap this panel for another and record that panel's name
 * in the static accessName, which BackBtnEvent uses to return here.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterListPanel : PanelBase
{
	public static CharacterListPanel instance;

	/// <summary>
	/// Large and small model instances, appended in the order their load callbacks run; Update
	/// pairs entry i of each with entry i of the shadow lists.
	/// </summary>
	private List<GameObject> characterList_Big = new List<GameObject>();
	private List<GameObject> characterList_Small = new List<GameObject>();
	
	/// <summary>
	/// Picks the renderer layer for newly loaded models (0 when true, 10 when false) and gates the
	/// info-box slide animations.
	/// </summary>
	public bool isCharacterListPanel = false;
	
	/// <summary>
	/// True while the info box is shown; msgIn and msgOut flip it, so each slide animation plays
	/// once per change of state.
	/// </summary>
	private bool msgFlag = true;
	
	public Transform cView;
	private float cTemp;
	
	private Transform player;
	private Transform list1, list2;

	public List<CharacterXmlConfigData> characterArr;
	public UICenterOnChild uiChi;
	private UICenterOnChild uiChi2;
	
	UIButton mapBtn, perBtn, questBtn, shopBtn, succesBtn, rankBtn,startBtn;
	
	/// <summary>
	/// Shadow that currently has the highlighted sprite; onFinished resets it before highlighting
	/// the new selection.
	/// </summary>
	private GameObject oldShadow_small;
	
	/// <summary>
	/// Selected character, read from the CharacterValue on the small grid's centered object rather
	/// than from list position.
	/// </summary>
	private int index = 0;

	/// <summary>
	/// X position of the centered small model when centering last finished; Update compares against
	/// it to detect a drag.
	/// </summary>
	private float xTemp;

	/// <summary>
	/// Name of the panel opened from the bottom menu, which BackBtnEvent hides again.
	/// </summary>
	public static string accessName =	"CharacterListPanel";
	private List<GameObject> shadowList = new List<GameObject>();
	private List<GameObject> shadowList_small = new List<GameObject>();
	/// <summary>
	/// Currency and amount of the price shown by updateCMsg, later charged by ClickLevel.
	/// </summary>
	private DataManager.MoneyType moneyType;
	private int money;
	
	GameObject levelBtn;
	GameObject cSpriteLeft;
	UILabel cName;
	UILabel cValue;
	UILabel cLabel;
	UILabel cCValue;
  UISprite LStar;
	UIButton startBG;

	private void Awake()
	{
		
		instance = this;
		
		levelBtn = GameObject.Find("CharacterSprite/CharacterMsg/LevelButton");
		
		cSpriteLeft = GameObject.Find("CharacterSpriteLeft");
		cName = transform.Find("CharacterSprite/CharacterMsg/Sprite/CName").GetComponent<UILabel>();
		cValue = transform.Find("CharacterSprite/CharacterMsg/CValue").GetComponent<UILabel>();
		cLabel = transform.Find("CharacterSprite/CharacterMsg/CLabel").GetComponent<UILabel>();
		cCValue = transform.Find("CharacterSpriteLeft/CCValue").GetComponent<UILabel>();
		
		startBtn = 	transform.FindChild("StartButtonSprite/StartButton").GetComponent<UIButton>();
		
    // characterArr must be set before initCharacterList, which loads one large and one small model
    // per entry.
    characterArr = CharacterManager.instance.characterList;
		
		initCharacterList();
		updateTopScore();
		updateNaerValue();
	
		uiChi = transform.Find("ButtonSprite/CharacterView(Small)/UIGrid").GetComponent<UICenterOnChild>();
		// Both grids report to onFinished, but onFinished reads the index from the small grid
		// only.
		uiChi.onFinished = onFinished;
		
		UICenterOnChild uiChi2 = transform.Find("CharacterViewSprite/CharacterView(Big)/UIGrid").GetComponent<UICenterOnChild>();
		uiChi2.onFinished = onFinished;
		
		cView = transform.Find("CharacterViewSprite/CharacterView(Big)").GetComponent<Transform>();
		cTemp = cView.transform.position.x;
		
		
		
		
		Transform stf = transform;
		mapBtn = stf.Find("BottomMenu/MapButton").GetComponent<UIButton>();
		EventDelegate.Add(mapBtn.onClick, MapBtnEvent);
		
		perBtn = stf.Find("BottomMenu/PetButton").GetComponent<UIButton>();
		EventDelegate.Add(perBtn.onClick, PetBtnEvent);
		
		questBtn = stf.Find("BottomMenu/QuestButton").GetComponent<UIButton>();
		EventDelegate.Add(questBtn.onClick, QuestBtnEvent);
		    
		shopBtn = stf.Find("BottomMenu/ShopButton").GetComponent<UIButton>();
		EventDelegate.Add(shopBtn.onClick, ShopBtnEvent);
	}
	
	/// <summary>
	/// Each menu handler hides this panel, shows its target and stores the target's name so
	/// BackBtnEvent can hide it later.
	/// </summary>
	void MapBtnEvent()
	{
		UIManager.getInstance().activePanel("CharacterListPanel", false);
		UIManager.getInstance().activePanel("MapListPanel", true);
		accessName = "MapListPanel";
	    Sound.getInstance().Play("voice_click");
	    
	}
	void PetBtnEvent()
	{
		UIManager.getInstance().activePanel("CharacterListPanel", false);
		UIManager.getInstance().activePanel("PetPanel", true);
		accessName = "PetPanel";
    Sound.getInstance().Play("voice_click");
	}
	
	void QuestBtnEvent()
	{
		UIManager.getInstance().activePanel("CharacterListPanel", false);
		UIManager.getInstance().activePanel("TasktPanel", true);
		accessName = "TasktPanel";
    Sound.getInstance().Play("voice_click");
  }
	
	void ShopBtnEvent()
	{
		UIManager.getInstance().activePanel("CharacterListPanel", false);
		UIManager.getInstance().activePanel("ShopMarkPanel", true);
		accessName = "ShopMarkPanel";
    Sound.getInstance().Play("voice_click");
	}
	
	/// <summary>
	/// Same panel swap as the menu handlers, but with no click sound.
	/// </summary>
	public void RankBtnEvent()
	{
		UIManager.getInstance().activePanel("CharacterListPanel", false);
		UIManager.getInstance().activePanel("RankListPanel", true);
		accessName = "RankListPanel";	
	}
	/// <summary>
	/// Hides whichever panel accessName names, reopens this one and clears accessName.
	/// </summary>
	public void BackBtnEvent()
	{
		UIManager.getInstance().activePanel(accessName, false);
		UIManager.getInstance().activePanel("CharacterListPanel", true);
		accessName = string.Empty;
    Sound.getInstance().Play("voice_click");
	}
	
	
	private void Start()
	{
		StartCoroutine("firstStart");
		
		EventDelegate.Add(startBtn.onClick, ClickStartGame);
		
		// createShadow must run before shadowList_small is read for the initial highlight.
		createShadow();
		
		oldShadow_small = shadowList_small[index];
	}
	
	/// <summary>
	/// Besides refreshing the text for the new index, this records the settled x for Update's drag
	/// check and moves the highlight between small shadows.
	/// </summary>
	public void onFinished()
	{
		index = uiChi.centeredObject.GetComponent<CharacterValue>().index;
		updateCMsg(index);
		
	  if (isCharacterListPanel)
		{
			msgIn();
	  }
		xTemp = uiChi.centeredObject.transform.position.x;
		
		updateStartBtn();
		
		// The old shadow is reset before the new one is lit, so reselecting the same character
		// leaves it highlighted.
		oldShadow_small.transform.Find("Shadow").GetComponentInChildren<UISprite>().spriteName = "Character_yy";
		shadowList_small[index].transform.Find("Shadow").GetComponentInChildren<UISprite>().spriteName = "Character_yy_true";
		oldShadow_small = shadowList_small[index];
	 Sound.getInstance().Play("voice_fanye");
	} 
	
	
	private void msgIn()
	{
		if (!msgFlag)
		{
			transform.Find("CharacterSprite/CharacterMsg").animation.Play("MsgIn");
			msgFlag = true;
		}
	}
	
	private void msgOut()
	{
		if (msgFlag)
		{
			transform.Find("CharacterSprite/CharacterMsg").animation.Play("MsgOut");
			msgFlag = false;
		}
	}
	
	
	
	/// <summary>
	/// Waits 0.01 s, then re-centers the small grid on its current child, so the first selection
	/// takes the same centering path as a drag.
	/// </summary>
	private System.Collections.IEnumerator firstStart()
	{
		yield return new WaitForSeconds(0.01f);
		uiChi.CenterOn(uiChi.centeredObject.transform);
		StopCoroutine("firstStart");
	}
	
	private void Update()
	{
	  if (uiChi.centeredObject == null)
		{
			return;
		}
	  // Drag check runs every sixth frame only; a shift over 0.1 units from the settled x hides
	  // the info box.
	  if (Time.frameCount % 6 == 0)
	  {
			if (Mathf.Abs(uiChi.centeredObject.transform.position.x - xTemp) > 0.1f && isCharacterListPanel)
			{
				msgOut();
			}
		}
		// Every frame each shadow copies its model's world position, keeping it under the model
		// while the grids scroll. The small and shadow lists must hold at least
		// characterList_Big.Count entries.
		for (int i = 0; i < characterList_Big.Count; i++)
		{
			shadowList[i].transform.position = characterList_Big[i].transform.position;
			shadowList_small[i].transform.position = characterList_Small[i].transform.position;
		}
	}
	
	/// <summary>
	/// Passing i as a parameter gives each load callback its own copy of the index.
	/// </summary>
	private void initCharacterList()
	{
		list2 = transform.Find("ButtonSprite/CharacterView(Small)/UIGrid");
		list1 = transform.Find("CharacterViewSprite/CharacterView(Big)/UIGrid");
		for (int i = 0; i < characterArr.Count; i++)
		{
			addCharacterListSmall(characterArr, i, list2);
			addCharacterListBig(characterArr, i, list1);
		}
	
		
		// repositionNow makes each UIGrid lay out its newly added children.
		list1.GetComponent<UIGrid>().repositionNow = true;
		list2.GetComponent<UIGrid>().repositionNow = true;

	} 
	
	/// <summary>
	/// Loads the prefab named by the entry's model, parents it to the big grid at the origin, turns
	/// it 180° about Y and tags it with its index.
	/// </summary>
	private void addCharacterListBig(List<CharacterXmlConfigData> characterArr,int i,Transform list)
	{
		ResourceHelper.Instantiate(
		"player/" + characterArr[i].characterConfigData.model,
		"player/" + characterArr[i].characterConfigData.model,
		delegate(string name,Object res){		
		
			GameObject bodyGO = (GameObject)GameObject.Instantiate(res);
			Transform bodyPos = bodyGO.transform;
		
			bodyPos.name = characterArr[i].characterConfigData.model;
			bodyPos.parent = list;
			bodyPos.localPosition = new Vector3(0, 0, 0);
			
			bodyPos.localEulerAngles = new Vector3(0, 180, 0);
			bodyPos.localScale = new Vector3(1f, 1f, 1f);
			bodyGO.AddComponent<UISprite>();
			bodyGO.AddComponent<CharacterValue>().index = i;
			// Renderers go to layer 10 when isCharacterListPanel is false and to layer 0 when it
			// is true.
			if (!isCharacterListPanel)
			{
			Renderer[] rs = bodyPos.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
				{
					r.gameObject.layer = 10;
	        }	
		    }
	    else
			{
      	Renderer[] rs = bodyPos.GetComponentsInChildren<Renderer>();
	      foreach (Renderer r in rs)
					{
						r.gameObject.layer = 0;
        }
      } 
    	
    	
			characterList_Big.Add(bodyGO);
			
		},true);      
	} 
	
	private void addCharacterListSmall(List<CharacterXmlConfigData> characterArr,int i, Transform list)
	{
	  string path = "player/" + characterArr[i].characterConfigData.model;
		ResourceHelper.Instantiate(path, path, 
		delegate(string name,Object res){		
			GameObject bodyGO = (GameObject) GameObject.Instantiate(res);
			bodyGO.transform.name = characterArr[i].characterConfigData.model;
			bodyGO.transform.parent = list.GetComponent<Transform>();
			bodyGO.transform.localPosition = new Vector3(0, 0, 0);
			bodyGO.transform.localEulerAngles = new Vector3(0, 180, 0);
			bodyGO.transform.localScale = new Vector3(1f, 1f, 1f);
			bodyGO.AddComponent<UISprite>();
			if (!isCharacterListPanel)
			{
			Renderer[] rs = bodyGO.transform.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
				{
				r.gameObject.layer = 10;
	         }	
		    }
	    else
			{
		  	Renderer[] rs = bodyGO.transform.GetComponentsInChildren<Renderer>();
			  foreach (Renderer r in rs)
					{
						r.gameObject.layer = 0;
	         }
			} 
	    bodyGO.AddComponent<CharacterValue>().index = i;
			bodyGO.GetComponent<CharacterValue>().isSmallView = true;
			// UICenterOnClick centers the grid on this model when it is clicked, and
			// UIDragScrollView passes drags on to the scroll view. The trigger BoxCollider, 0.5 by
			// 0.5 and raised 0.35, gives both of them a hit area.
			bodyGO.AddComponent<UICenterOnClick>();
			bodyGO.AddComponent<UIDragScrollView>();
			bodyGO.AddComponent<BoxCollider>();
			bodyGO.GetComponent<BoxCollider>().isTrigger = true;
			bodyGO.GetComponent<BoxCollider>().center = new Vector3(0, 0.35f, 0); 
			bodyGO.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1f);
			characterList_Small.Add(bodyGO);
		},true);    
	} 
	
	/// <summary>
	/// Loads two shadow prefabs per character: one stretched to 1.4 wide for the big grid and one
	/// at unit scale for the small grid. Update supplies their positions.
	/// </summary>
	private void createShadow()
	{
		
		for (int i = 0; i < characterArr.Count; i++)
		{
			ResourceHelper.Instantiate(
			"player/CShadow",
			"player/CShadow", 
			delegate(string name,Object res){		
			 GameObject bodyGO = (GameObject) GameObject.Instantiate(res);
			 Transform bodyShadow = transform.Find("ShadowSprite/UIGrid").GetComponent<Transform>();
			 bodyGO.name = "CShadow" + i;
			 bodyGO.transform.parent = bodyShadow.transform;
			 bodyGO.transform.localScale = new Vector3(1.4f, 1f, 1f);
			 shadowList.Add(bodyGO);
			},true);  
			
			ResourceHelper.Instantiate(
			"player/CShadow",
			"player/CShadow",   
			delegate(string name,Object res){		
			 GameObject bodyGO = (GameObject) GameObject.Instantiate(res);
			 Transform bodyShadow = transform.Find("ShadowSprite_small/UIGrid").GetComponent<Transform>();
			 bodyGO.name = "CShadow" + i;
			 bodyGO.transform.parent = bodyShadow.transform;
			 bodyGO.transform.localScale = new Vector3(1f, 1f, 1f);
			 shadowList_small.Add(bodyGO);
			},true);  
		}
		
	}
	
	/// <summary>
	/// Refreshes the score and count labels each time the panel is enabled.
	/// </summary>
	private void OnEnable()
	{
		updateTopScore();
		updateNaerValue();
	}
	
	/// <summary>
	/// n0 adds group separators and drops decimals; for example, 12345 becomes 12,345 under an
	/// en-US culture.
	/// </summary>
	private void updateTopScore()
	{
		GameObject.Find("TopScore").GetComponent<UILabel>().text = DataManager.instance.TopScore.ToString("n0");
	}
	/// <summary>
	/// Prefixes the count with ×, so 3 becomes ×3.
	/// </summary>
	private void updateNaerValue()
	{
		GameObject.Find("NaerValue").GetComponent<UILabel>().text = "×" + DataManager.instance.NE_BD.ToString();
	}
	
	/// <summary>
	/// An upgrade is offered while level &lt; ability.Length - 2. With 7 ability entries, levels up
	/// to 4 show the level button, and level 5 gets the max-level text.
	/// </summary>
	private void updateCMsg(int index)
	{
		cCValue.text = CharacterManager.instance.characterList[index].characterConfigData_Ability.explain_base + "\n" + CharacterManager.instance.characterList[index].characterConfigData_Ability.explain_special;
	  cName.text = CharacterManager.instance.characterList[index].characterConfigData.name;
	  cLabel.text = CharacterManager.instance.characterList[index].characterConfigData.explain;
		if (CharacterManager.instance.characterList[index].level < (CharacterManager.instance.characterList[index].characterConfigData.ability.Length - 2))
		{
			levelBtn.SetActive(true);
		  // NGUI color tags: a grey heading, followed by the next level's base and special text in
		  // blue.
		  cValue.text = "[6d6d6d]下一级：[-]\n[3390e6]" + CharacterManager.instance.characterList[index].characterConfigData_Ability_next.explain_base + "\n" + CharacterManager.instance.characterList[index].characterConfigData_Ability_next.explain_special + "[-]";
	  
		  UISprite ico = GameObject.Find("MsgIco").GetComponent<UISprite>();
		  UILabel lLabel = GameObject.Find("LevelLabel").GetComponent<UILabel>();
			// With isLock true, the price is the current ability's upgrade cost, tried in the
			// order diamond, star, RMB. If all three are zero, it shows diamond with 0.
			if (CharacterManager.instance.characterList[index].isLock)
			{
			  cSpriteLeft.SetActive(true);
				if (CharacterManager.instance.characterList[index].characterConfigData_Ability.up_diamond != 0)
				{
					lLabel.text = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_diamond.ToString("n0");
					ico.spriteName = "icoDiamond";
					moneyType = DataManager.MoneyType.diamond;
					money = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_diamond;
				}
				else if (CharacterManager.instance.characterList[index].characterConfigData_Ability.up_star != 0)
				{
					lLabel.text = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_star.ToString("n0");
					ico.spriteName = "icoStar";
					moneyType = DataManager.MoneyType.star;
					money = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_star;
				}
				else if (CharacterManager.instance.characterList[index].characterConfigData_Ability.up_RMB != 0)
				{
					lLabel.text = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_RMB.ToString("n0");
					ico.spriteName = "icoRMB";
					moneyType = DataManager.MoneyType.RMB;
					Debug.Log("人民币扣除");
					money = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_RMB;
				}
				else
				{
					lLabel.text = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_diamond.ToString("n0");
					ico.spriteName = "icoDiamond";
					moneyType = DataManager.MoneyType.diamond;
					money = CharacterManager.instance.characterList[index].characterConfigData_Ability.up_diamond;
				}
			}
			else
			{
				cSpriteLeft.SetActive(false);
			  // With isLock false, the price is the unlock cost chosen by lock_type: 1 star, 2
			  // diamond, 3 RMB, 4 the item id shown as a number. Any other type leaves the label
			  // and price unchanged.
			  switch (CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_type)
				{
					case 1:
				   lLabel.text = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_star.ToString("n0");
				   ico.spriteName = "icoStar";
				   moneyType = DataManager.MoneyType.star;
				   money = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_star;
					break;
					  case 2:
				   lLabel.text = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_diamond.ToString("n0");
				   ico.spriteName = "icoDiamond";
				   moneyType = DataManager.MoneyType.diamond;
				   money = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_diamond;
					break;
					  case 3:
				   lLabel.text = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_RMB.ToString("n0");
				   ico.spriteName = "icoRMB";
				   moneyType = DataManager.MoneyType.RMB;
				   money = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_RMB;
					break;
					  case 4:
				   lLabel.text = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_item_id.ToString("n0");
				   ico.spriteName = "icoItem";
				   money = CharacterManager.instance.characterList[index].characterConfigData.lockAttr.lock_item_id;
					break;
				}
			}
		}
		else
		{
			// No upgrades remain: the left panel stays visible and the level button is hidden.
			cSpriteLeft.SetActive(true);
		  levelBtn.SetActive(false);
		  cValue.text = "[3390e6]\n最高等级[-]";
		}
		
		updateStar();
	 
		

	}
	
	/// <summary>
	/// Star i (LevelStar0 to LevelStar4) is lit when level &gt;= i + 1, so level 3 lights stars 0,
	/// 1 and 2. The i = -1 pass does nothing.
	/// </summary>
	private void updateStar()
	{
		for (int i = -1; i < 5; i++)
		{
			if (i > -1)
			{
				LStar = GameObject.Find("LevelStar" + i).GetComponent<UISprite>();
				if (CharacterManager.instance.characterList[index].level >= i + 1)
				{
					LStar.spriteName = "msg_starOn";
				}
				else
				{
					LStar.spriteName = "msg_starOff";
				}
			}
		}
	}
	
	/// <summary>
	/// Three model names also start an SDK purchase. The stored price is then passed as a negative
	/// amount, and only if MoneyPanel accepts it does the level rise and the data get saved.
	/// </summary>
	public void ClickLevel()
	{
		Sound.getInstance().Play("voice_click");
		string name = CharacterManager.instance.characterList[index].characterConfigData.model;
		switch (name)
		{
			case "player_goose_6":
				SDK.Instance.Pay5_NaeQiuZhang();
		  break;
			case "player_goose_7":
				SDK.Instance.Pay8_NaeAoPuMan();
		  break;
			case "player_goose_8":
				SDK.Instance.Pay10_NaeDuiZhang();
		  break;
		  default:
		  break;		
		} 
		
		if (MoneyPanel.instance.updateUIMoney(moneyType, -money, name))
		{
			ShowMyKing();
			DataManager.instance.SaveData();
		}
	 Debug.Log("index:" + index + "\t\t" + name);
	}
	private void SetPayCallBack()
	{
		if (SDK.Instance == null)
		{
			return;
		}
		SDK.Instance.SetPayCallBack(ShowMyKing);
	}
	/// <summary>
	/// Plays the level-up effect, then raises the level by one while level + 1 &lt; ability.Length.
	/// With 7 entries, level 6 gets the effect but no level change.
	/// </summary>
	public void ShowMyKing()
	{
		if (CharacterManager.instance.characterList[index].level == -1)
		{
			StartCoroutine(showEffect_shengji());
		}
		else
		{
			StartCoroutine(showEffect_shengji());
		}
		
		if (CharacterManager.instance.characterList[index].level + 1 < CharacterManager.instance.characterList[index].characterConfigData.ability.Length)
		{
			CharacterManager.instance.upLevel(index, CharacterManager.instance.characterList[index].level + 1);
			updateCMsg(index);
			updateStartBtn();
			Sound.getInstance().Play("voice_lvup");
		}
	}
	
	/// <summary>
	/// Reuses a pooled effect when there is one, otherwise instantiates it, places it at
	/// EffectPos's world position and returns it to the pool after 2 s. The name is set to eName so
	/// the pool key matches on the next Get.
	/// </summary>
	private System.Collections.IEnumerator showEffect_shengji()
	{
		
		Transform target = transform.Find("CharacterViewSprite/EffectPos").GetComponent<Transform>();
		string eName = "Effect_shengji";
		string path = "effect/" + eName;
		if (Resources.Load(path) != null)
		{
			GameObject effectA = ObjectPool.GetInstance().Get(eName);
			if (effectA == null)
			{
				effectA = GameObject.Instantiate(Resources.Load(path)) as GameObject;
			}
			effectA.transform.localPosition = target.transform.position;
			effectA.transform.localScale = Vector3.one;
			effectA.name = eName;
			
			yield return new WaitForSeconds(2f);
			
			ObjectPool.GetInstance().Add(effectA.name, effectA);
			
		}
	}
	
	/// <summary>
	/// With isLock true, the selection also becomes CharacterManager.nowID and the button shows the
	/// start sprite; otherwise it shows the buy sprite.
	/// </summary>
	public void updateStartBtn()
	{
		startBG = transform.Find("StartButtonSprite/StartButton").GetComponent<UIButton>();
		if (CharacterManager.instance.characterList[index].isLock)
		{
			CharacterManager.instance.nowID = index;
			startBG.normalSprite = "btn_startGame";
		}
		else
		{
			startBG.normalSprite = "btn_buyCharacter";
		}
	}
	
	/// <summary>
	/// With isLock true, this stops all sounds, hides the panel, clears pooled Effects-goumai
	/// objects, starts the configured scene and counts one more run. Otherwise the click is handled
	/// as a purchase through ClickLevel. The button sprite is refreshed after either path.
	/// </summary>
	public void ClickStartGame()
	{
		Sound.getInstance().Play("voice_click");
		if (CharacterManager.instance.characterList[index].isLock)
		{
			Sound.getInstance().StopAllSounds();
		  UIManager.getInstance().activePanel("CharacterListPanel", false, false, true);
		  
			ObjectPool.GetInstance().Clear("Effects-goumai"); 
		  SceneControl.Instance.SetSceneName(DataManager.instance.dataAI.SceneID);
		  SceneControl.Instance.StartGame();
		  DataManager.instance.dataAI.all_runNum++;
		  
		}
		else
		{
		  ClickLevel();
		}
		
		updateStartBtn();
	}
	
	public override void activePanel()
	{
		base.activePanel();
	}
	public override void deactivePanel()
	{
		base.deactivePanel();
		deinitCharacterList();
	}
	
	private void deinitCharacterList()
	{

	}
	
	/// <summary>
	/// Hides this panel, using its GameObject name as the panel key.
	/// </summary>
	public void close()
	{
		UIManager.getInstance().activePanel(transform.name, false, false);
	}
}
