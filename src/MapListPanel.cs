/*
 * Lists every configured scene as a selectable bar in a grid. MapListPanel waits half a second
 * after Start, then instantiates one MapBar prefab per scene, gives it its loop index as mapID and
 * keeps it in mapList, so positions in mapList double as scene IDs. Each MapBar reads its scene
 * config in Start and redraws its lock, download, start and selected states from DataManager's
 * unlock flags and current SceneID. Starting a scene charges diamonds through MoneyPanel, then
 * redraws both the newly chosen bar and the previously selected one.
 */
using UnityEngine;
using System.Collections;
using Schemas;
using System.Collections.Generic;
using System.Security.Policy;

public class MapBar : MonoBehaviour
{
	/// <summary>
	/// Index into the scene name list and the unLock array. MapListPanel assigns it right after
	/// AddComponent, so only Start and later code should read it.
	/// </summary>
	public int mapID;

    private UIButton btn_downLoad;
	private UIButton btn_start;
	private UISprite gotIt;
	private UISprite lockSprite;
	private UITexture mapPic;
	private UITexture mapFont;
	private UISprite explainFrame;
	private UIButton btn_Explain;
	private UILabel explainLabel;
	private UILabel levelLabel;
	private UILabel barNum;
	private UILabel barLabel_downLoad;
	private ConfigGenetic cg; 
	private SceneConfigStyle curMapMsg;
	/// <summary>
	/// Caches child widgets by fixed hierarchy paths and wires the three button handlers. If a
	/// child is renamed, Find returns null and the GetComponent call on it throws.
	/// </summary>
	void Awake()
	{
		//1.1
		btn_downLoad = transform.Find ("MapSprite/BarBtn_DownLoad").GetComponent<UIButton> ();
		EventDelegate.Add (btn_downLoad.onClick,barBtn_downLoadEvent);

		btn_start = transform.Find ("MapSprite/BarBtn_Start").GetComponent<UIButton> ();
		EventDelegate.Add (btn_start.onClick,barBtn_startEvent);

		gotIt = transform.Find ("MapSprite/GotIt").GetComponent<UISprite> ();

		lockSprite = transform.Find ("MapSprite/LockSprite").GetComponent<UISprite> ();

		mapPic = transform.Find ("MapSprite/MapPic").GetComponent<UITexture> ();

		mapFont = transform.Find ("MapSprite/MapFont").GetComponent<UITexture> ();
		//1.2
		explainFrame = transform.Find ("MapSprite/ExplainSprite/ExplainFrame").GetComponent<UISprite> ();

		explainLabel = transform.Find ("MapSprite/ExplainSprite/ExplainFrame/ExplainLabel").GetComponent<UILabel> ();

		btn_Explain = transform.Find ("MapSprite/ExplainSprite/ExplainBtn").GetComponent<UIButton> ();
		EventDelegate.Add (btn_Explain.onClick,explainBtnEvent);

		levelLabel = transform.Find("MapSprite/LockSprite/LevelSprite/LevelLabel").GetComponent<UILabel>();

		barNum = transform.Find ("MapSprite/BarBtn_Start/BarNum").GetComponent<UILabel> ();

		barLabel_downLoad = transform.Find ("MapSprite/BarBtn_DownLoad/BarLabel").GetComponent<UILabel> ();
		
	}

	void Start()
	{
		cg = ConfigGenetic.GetInstance ();
		// The config is looked up by name, using mapID as an index into GetSceneNames, so mapID
		// must be inside that list.
		curMapMsg = cg.GetScene(cg.GetSceneNames() [mapID]);
		updateMapMsg ();
	}

	public void updateMapMsg()
	{
		updateMapPic ();
		updateMapFont ();
		// Values are shown with a × prefix. For example, an UnLockCondition of 3 shows ×3, and a
		// Size of 12 shows 下载场景(12M).
		levelLabel.text = "×" + curMapMsg.UnLockCondition.ToString ();
		explainLabel.text = cg.GetScene (cg.GetSceneNames () [mapID]).Description;
		barNum.text = "×" + curMapMsg.StartCost.ToString ();
		barLabel_downLoad.text = "下载场景(" + curMapMsg.Size.ToString()+ "M)";
		UnityEngine.Debug.Log (mapID + " :=========================>>" + DataManager.instance.dataAI.unLock [mapID]);
		// An unlocked bar shows start or download depending on Loaded. The selection check below
		// may then override the start button.
		if (DataManager.instance.dataAI.unLock [mapID]) {
			lockSprite.gameObject.SetActive (false);
			
			if(curMapMsg.Loaded){
				btn_start.gameObject.SetActive(true);
				btn_downLoad.gameObject.SetActive(false);
			}else{
				btn_start.gameObject.SetActive(false);
				btn_downLoad.gameObject.SetActive(true);
			}

			// The selected map hides start; any other shows it only once the map is loaded.
			if(mapID== DataManager.instance.dataAI.SceneID)
			{
				// The selected bar keeps whatever download visibility was set just above.
				gotIt.gameObject.SetActive(true);
				btn_Explain.gameObject.SetActive(false);
				explainFrame.gameObject.SetActive(false);
				btn_start.gameObject.SetActive(false);

			}else{
				gotIt.gameObject.SetActive(false);
				btn_Explain.gameObject.SetActive(true);
				explainFrame.gameObject.SetActive(false);
				btn_start.gameObject.SetActive(curMapMsg.Loaded);
			}
		}else {
			// A locked bar never shows start, and download stays visible only while the scene is
			// not loaded. The explain button keeps its previous state.
			lockSprite.gameObject.SetActive (true);
			gotIt.gameObject.SetActive(false);
			explainFrame.gameObject.SetActive(false);

			if(curMapMsg.Loaded){
				btn_start.gameObject.SetActive(false);
				btn_downLoad.gameObject.SetActive(false);
			}else{
				btn_start.gameObject.SetActive(false);
				btn_downLoad.gameObject.SetActive(true);
			}
		}
	}
	private void updateMapPic()
	{
		string mapPicPath = "ui/map/mapPic"+mapID;
		// If no texture exists at this path, the prefab's picture is left as it is.
		if(Resources.Load(mapPicPath)!= null)
		{
			mapPic.mainTexture = Resources.Load (mapPicPath) as Texture2D;
		}else {
			return;
		}
	}
	
	private void updateMapFont()
	{
		string mapFontPath = "ui/map/mapFont"+mapID;
		if(Resources.Load(mapFontPath)!= null)
		{
			mapFont.mainTexture = Resources.Load (mapFontPath) as Texture2D;
		}else {
			return;
		}
	}

	public void explainBtnEvent()
	{
		explainFrame.gameObject.SetActive (!explainFrame.gameObject.activeSelf);
	}
	
	public void barBtn_startEvent()
	{
		// The negated StartCost is passed to deduct diamonds, so a cost of 5 sends -5. On failure
		// updateUIMoney opens its own shortage panel and nothing here changes.
		if (MoneyPanel.instance.updateUIMoney(DataManager.MoneyType.diamond,-curMapMsg.StartCost))
		{
			// The old SceneID must be read before it is overwritten, so the previously selected
			// bar can be redrawn without its got-it mark. mapList is indexed by scene ID.
			int tmp = DataManager.instance.dataAI.SceneID;
			SceneControl.Instance.SetSceneName(mapID);
			DataManager.instance.dataAI.SceneID = mapID;
			
			MapListPanel.instance.mapList[tmp].GetComponent<MapBar>().updateMapMsg();
			updateMapMsg();
			DataManager.instance.SaveData();
		}
	}


	public void barBtn_downLoadEvent()
	{
        UnityEngine.Debug.Log("do download");
		updateMapMsg();
	}

}


public class MapListPanel : PanelBase
{
	public List<GameObject> mapList;

	public static MapListPanel instance;

	private UIGrid mapGrid;

	/// <summary>
	/// Grid row height, set by the instantiate callbacks from the Scale sprite's height.
	/// </summary>
	private float scalePersen;
	void Awake() {
		instance = this;
		mapGrid = transform.Find ("MapView/MapGrid").GetComponent<UIGrid> ();
	}

	IEnumerator Start () {
		yield return new WaitForSeconds (.5f);
		createMapList ();
	}
    
	public GameObject getCurMap(int mapID)
	{
		return mapList[mapID];
	}

	private void createMapList()
	{
		string mapPath = "Panel/MapBar";
		UISprite scale = transform.Find("Scale").GetComponent<UISprite>();
		for (int i=0; i<ConfigGenetic.GetInstance().GetSceneLength(); ++i) 
		{		
			// Each callback clones the prefab into the grid, sizes it to the Scale sprite's drawn
			// size and starts its entry tween.
			ResourceHelper.Instantiate(mapPath,mapPath,delegate(string name,Object res){
				GameObject mapItem = (GameObject)Instantiate(res);
				mapItem.name = "MapBar"+i;
				mapItem.transform.parent = mapGrid.transform;
				mapItem.transform.localScale = mapItem.transform.lossyScale;
				// drawingDimensions holds left, bottom, right and top, so |left|+right gives the
				// width. For example, -100 and 100 give 200.
				mapItem.GetComponent<UISprite>().SetDimensions((int)(Mathf.Abs(scale.drawingDimensions.x) + scale.drawingDimensions.z),(int)(Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w));
				// Row height is 120% of the Scale height, so a height of 100 gives 120.
				scalePersen = 120 * (Mathf.Abs(scale.drawingDimensions.y) + scale.drawingDimensions.w) /100;
				mapItem.AddComponent<MapBar>().mapID = i;
				mapList.Add(mapItem);
				
				TweenPosition tp = mapItem.transform.Find("MapSprite").GetComponent<TweenPosition>();
				// Each later bar slides in 0.1s slower than the one before: bar 0 takes 1s and bar
				// 3 takes 1.3s.
				tp.duration = (i) * 0.1f+1;
				tp.ResetToBeginning();
				tp.PlayForward();
			},true,false);

		}//createMapList


		// cellHeight uses scalePersen as the callbacks left it, and is assigned before the grid is
		// enabled.
		mapGrid.cellHeight = scalePersen;
		mapGrid.enabled = true;
	}

	public override void activePanel ()
	{
		base.activePanel ();
	}

	public override void deactivePanel ()
	{
		base.deactivePanel ();
		deinitMapList();
	}
    private void deinitMapList()
    {
    }
    public void close() 
    {
        // Hides this panel through UIManager, using its own GameObject name.
        UIManager.getInstance().activePanel(transform.name, false, false, true);
    }
}
