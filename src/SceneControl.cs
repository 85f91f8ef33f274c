/*
 * Builds and runs an endless track from reusable section prefabs. On StartGame it reads the
 * current scene's view and obstacle names from config. It then precomputes an ordered list of
 * view/obstacle pairs until the simulated speed passes the next-to-last speed level, and loads one
 * object per prefab name into sectionDic. During play, SectionWithSpeedParser places the next view
 * and obstacle at AnchorPos with an accumulated yaw, SetCurrentSection records which placed
 * sections the player is on, and HidePreSection parks the ones left behind. A section is hidden by
 * moving it to y -300 and deactivating its Optimize, and every scan of sectionDic treats y below
 * -100 as hidden. Fly-up and boss modes stash the visible sections in specialList and restore them
 * afterwards, while the class also wraps pooled prefab loading, scene selection and scene
 * unlocking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;
using Schemas;

[AddComponentMenu("Zalrinor/Scene/SceneControl")]
public class SceneControl : MonoBehaviour
{

	#region Enums
	#endregion
	#region Classes

	#endregion
	#region Instance

	/// <summary>
	/// Set in Awake to the instance that woke most recently; other components reach the track
	/// through it.
	/// </summary>
	public static SceneControl Instance;

	#endregion
	#region Preoperties

	/// <summary>
	/// Speed ceilings indexed by level: a speed belongs to the first level whose value it does not
	/// exceed, so speed 10 falls in level 1 (ceiling 11).
	/// </summary>
	public int[] speedLevels { get; private set; }

	/// <summary>
	/// Index of the last ceiling, 5; used as the obstacle level once the precomputed sequence is
	/// used up.
	/// </summary>
	public int MaxSpeedLevel { get; private set; }

	public string CurSceneName { get; set; }

	/// <summary>
	/// Set by SetCurrentSection when a visible view sits at the given position; preView keeps the
	/// one it replaced.
	/// </summary>
	public SectionInfo<IOptimize> curView { get; private set; }

	public SectionInfo<IOptimize> curObstacle { get; private set; }

	/// <summary>
	/// World position where the next view and obstacle are placed; Clear resets it to zero, and
	/// SectionWithSpeedParser reads it without writing it.
	/// </summary>
	public Vector3 AnchorPos { get; set; }

	/// <summary>
	/// Counts straight views placed by SectionWithSpeedParser; FlyUpGetStarCondition needs it to be
	/// at least 1.
	/// </summary>
	public int SectionNumber { get; set; }

	/// <summary>
	/// Move direction saved by GetSpecialSections and restored by ResetSpecialSections.
	/// </summary>
	public Vector3 LastMoveAxis { get; private set; }

	/// <summary>
	/// Raised only by ForceNextSectionIsFork; at the next fork a right exit leads to the NewMap
	/// section, and either exit clears the flag.
	/// </summary>
	public bool CanNewMap { get; private set; }

	/// <summary>
	/// Index into the score thresholds of FlyUpGetStarCondition; BackToMainClear resets it to 0.
	/// </summary>
	public int FlyUpGetStarIndex { get; private set; }

	public Camera MainUICamara { get; set; }

	#endregion
	#region Fields

	/// <summary>
	/// Only the count of this list is used, to wrap virSceneID.
	/// </summary>
	private List<string> sceneNameList = new List<string>();
	/// <summary>
	/// Start sets this to -1, so the first SetSceneName() call selects scene 0.
	/// </summary>
	private int virSceneID = 0;

	/// <summary>
	/// View prefab names for each section type of the current scene, filled by SectionsInfosParser.
	/// </summary>
	private Dictionary<SectionType, ViewInfo> viewDic = new Dictionary<SectionType, ViewInfo>();
	/// <summary>
	/// For each view name, one ObstacleInfo per SpeedLevel value in enum order, so the list index
	/// is the speed level.
	/// </summary>
	private Dictionary<string, List<ObstacleInfo>> obstacleDic = new Dictionary<string, List<ObstacleInfo>>();

	private Dictionary<SectionType, float> lenghDic = new Dictionary<SectionType, float>();
	/// <summary>
	/// Precomputed view/obstacle pairs for the stretch before extreme speed; nonExtremeInfoIndex is
	/// the next entry SectionWithSpeedParser consumes.
	/// </summary>
	private List<NonExtremeInfo> nonExtremeInfoList = new List<NonExtremeInfo>();
	private int nonExtremeInfoIndex = 0;

	/// <summary>
	/// Every loaded section keyed by prefab name, one instance per name, so a section is reused by
	/// moving it rather than loaded again.
	/// </summary>
	private Dictionary<string, SectionInfo<IOptimize>> sectionDic = new Dictionary<string, SectionInfo<IOptimize>>();
	/// <summary>
	/// Poses of sections stashed by GetSpecialSections, replayed and emptied by
	/// ResetSpecialSections.
	/// </summary>
	private List<SpecialItemInfo> specialList = new List<SpecialItemInfo>();
	/// <summary>
	/// pre* hold the sections just left, which HidePreSection parks; next* hold the ones just
	/// placed ahead.
	/// </summary>
	private SectionInfo<IOptimize> preView;
	private SectionInfo<IOptimize> preObstacle;
	private SectionInfo<IOptimize> nextView;
	private SectionInfo<IOptimize> nextObstacle;
	/// <summary>
	/// The three straight views laid end to end for a boss fight; set by BattleBossEnter and nulled
	/// by BattleBossExit.
	/// </summary>
	private GameObject[] m_gBossRoad = null;
	/// <summary>
	/// Obstacles currently shown, so the double-stars state can be applied to all of them at once.
	/// </summary>
	public List<OreientationObstacle> m_showingOreientation = new List<OreientationObstacle>();
	#endregion
	#region Monobehaviour functions

	/// <summary>
	/// Config is loaded here so that Start and the parsers can query ConfigGenetic.
	/// </summary>
	void Awake()
	{
		Instance = this;
		ConfigGenetic.GetInstance().LoadConfig();

	}

	/// <summary>
	/// Loads saved data, finds the UI camera at UI Root/Camera, loads resource config, reads the
	/// scene list and sets up speed levels and section lengths. The character list panel opens one
	/// frame later, and scene unlocks are then refreshed.
	/// </summary>
	IEnumerator Start()
	{
		GameDataManager.getInstance().Load();

		MainUICamara = GameObject.Find("UI Root/Camera").GetComponent<Camera>();

		ResourceConfig.loadFromLocal(true, true, true, true);

		sceneNameList = ConfigGenetic.GetInstance().GetSceneNames().ToList();
		virSceneID = -1;

		InitSpeedLevels();
		InitLengthPool();

		// Adds ReturnKeyCallback only if this object does not already have one.
		ReturnKeyCallback script = gameObject.GetComponent<ReturnKeyCallback>();
		if (!script)
		{
			gameObject.AddComponent<ReturnKeyCallback>();
		}

		m_gBossRoad = null;

		yield return 0;
        UIManager.getInstance().activePanel("CharacterListPanel", true, false,true);
		SetSceneUnLock();
	}

	/// <summary>
	/// Recomputes NE_DB, then unlocks every configured scene whose UnLockCondition is at most
	/// NE_DB; scenes that are already unlocked are never locked again.
	/// </summary>
	private void SetSceneUnLock()
	{
		UpdateNEDB();
		SceneConfigStyle[] sceneArr = ConfigGenetic.GetInstance().GetScenes();
		 for (int i = 0; i < sceneArr.Length; i++)
		 {
			int sceneid = sceneArr[i].ID;
			SceneConfigStyle sceneConfig = ConfigGenetic.GetInstance().GetScene(sceneid);
			if (DataManager.instance.dataAI.NE_DB >= sceneConfig.UnLockCondition)
			{
				DataManager.instance.dataAI.unLock[sceneid] = true;
			}
		 }
	}

	/// <summary>
	/// Maps NE onto a level from attrList. At the first index i other than 0 whose next entry's
	/// total exceeds NE, NE_DB becomes attrList[i].level; reaching the last index sets NE_DB_max.
	/// With totals 0, 100, 200, 300: NE 50 gives attrList[1].level (i 0 is skipped), NE 250 gives
	/// attrList[2].level, and NE 350 reaches i 3 and gets NE_DB_max. An empty attrList leaves NE_DB
	/// unchanged.
	/// </summary>
	public void UpdateNEDB()
	{
		for (int i = 0; i < FixedNeManager.instance.attrList.Length ; i++)
		{
			if (i + 1 < FixedNeManager.instance.attrList.Length)
			{
				if (DataManager.instance.dataAI.NE < FixedNeManager.instance.attrList[i + 1].total && i != 0)
				{
					DataManager.instance.dataAI.NE_DB = FixedNeManager.instance.attrList[i].level;
					break;
				}
			}
			else
			{
				DataManager.instance.dataAI.NE_DB = DataManager.instance.dataAI.NE_DB_max;
			}
		}
	}

    /// <summary>
    /// Enables or disables every iTween on the current obstacle's items, which freezes or resumes
    /// their tweens. Does nothing without a current obstacle, and that obstacle's Optimize must be
    /// an OreientationObstacle.
    /// </summary>
    public void OnCarPause(bool active)
    {
        if (curObstacle == null) return;
        OreientationObstacle orien = sectionDic[curObstacle.Section.name].Optimize as OreientationObstacle;
        int itemCount = orien.Items.Count;
        for (int i=0;i<itemCount;i++)
        {
            iTween itw = orien.Items[i].Tranself.GetComponent<iTween>();
            if (!itw)
                continue;
            itw.enabled = active;
        }
    }
	#endregion
	#region Public functions

	/// <summary>
	/// Shows the loading panel and starts building the track for CurSceneName, which must already
	/// be set, for example through SetSceneName.
	/// </summary>
	public void StartGame()
	{
		UIManager.getInstance().activePanel("LoadingPanel", true, false, true);
		MainUICamara.cullingMask = 512;
		Music.GetInstance().ChangeVolume(Music.MusicType.Back, 0f, 2f,0);
		SectionsInfosParser(CurSceneName);
	}

	/// <summary>
	/// Values below -1 select scene 0 and values of 0 or more select that ID directly. The name
	/// then comes from the config entry for virSceneID, so that ID must exist. Example of -1 with
	/// three names and virSceneID 2: it becomes -1, then 0.
	/// </summary>
	public void SetSceneName(int id=-1){
		if (id < -1)  {
			virSceneID = 0;
		}
		else if (id == -1)
		{
			// Passing -1 advances to the next scene and wraps from the last index back to 0.
			if (virSceneID >= sceneNameList.Count - 1){
				virSceneID = -1;
			}
			virSceneID = virSceneID + 1;
		}else {
			virSceneID = id;
		}
		
		CurSceneName = ConfigGenetic.GetInstance().GetScene(virSceneID).SceneName;
	}

	/// <summary>
	/// Same wrap as SetSceneName(-1) but leaves the state alone: with three names, ID 1 gives 2 and
	/// ID 2 gives 0.
	/// </summary>
	public int GetNextSceneID(){
		int iNextID = virSceneID + 1;
		if(iNextID >= sceneNameList.Count){
			return 0;
		}
		return iNextID;
	}

	/// <summary>
	/// Unloads assets that are no longer referenced and forces a managed collection; runs after
	/// Clear and after loading.
	/// </summary>
	public void ActionGC()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	#endregion
	#region Private functions

	#region Init
	/// <summary>
	/// Track length added to the generated distance for each section: 51.4 for left, right and fork
	/// pieces, 200 for a straight. Dictionary.Add throws on duplicate keys, so this must run only
	/// once per component.
	/// </summary>
	private void InitLengthPool()
	{
		lenghDic.Add(SectionType.Left, 51.4f);
		lenghDic.Add(SectionType.Right, lenghDic[SectionType.Left]);
		lenghDic.Add(SectionType.Fork, lenghDic[SectionType.Left]);
		lenghDic.Add(SectionType.Straight, 200);
	}

	private void InitSpeedLevels()
	{
		speedLevels = new int[] { 9, 11, 13, 15, 17, 20 };
		MaxSpeedLevel = speedLevels.Length - 1;
	}

	#endregion

	#region Section Parser
	/// <summary>
	/// Rebuilds viewDic and obstacleDic. For each SectionType value, the enum's integer is the view
	/// index passed to config. For each view name, one ObstacleInfo is built per SpeedLevel value,
	/// so obstacleDic[view][level] holds that level's obstacle names. obstacleDic.Add throws if two
	/// section types list the same view name.
	/// </summary>
	private void SectionsInfosParser(string sceneName)
    {
        viewDic.Clear();
        obstacleDic.Clear();

        foreach (var sectionType in Enum.GetValues(typeof(SectionType)))
        {
            var viewInfo = new ViewInfo();
            var viewIndex = (int)sectionType;
			viewInfo.Names = ConfigGenetic.GetInstance().GetViewNames(CurSceneName, viewIndex);
            viewInfo.InitIndexs();
            viewDic.Add((SectionType)sectionType, viewInfo);
            
            var viewCount = viewInfo.Names.Length;
            for (int i = 0; i < viewCount; i++)
            {
                var obInfoList = new List<ObstacleInfo>();
                foreach (var level in Enum.GetValues(typeof(SpeedLevel)))
                {
                    var obInfo = new ObstacleInfo();
                    var levelValue = (int)level;
                    obInfo.Names = ConfigGenetic.GetInstance().GetObstacleNames(sceneName, viewIndex, viewInfo.Names[i], levelValue);
                    obInfo.InitIndexs();
                    obInfoList.Add(obInfo);
                }
                obstacleDic.Add(viewInfo.Names[i], obInfoList);
            }
        }

		// Everything in the loading coroutine assumes these two dictionaries are already filled.
		StartCoroutine(PreLoadSceneNameListParser(sceneName));
	}

    /// <summary>
    /// Tears down the per-run singletons (player, camera control, animation manager, boss) and
    /// nulls their static references, so the next run builds them again. It also disables StarMgr,
    /// empties the ObjectPool and resets the fly-up threshold index.
    /// </summary>
    public void BackToMainClear()
    {
		FlyUpGetStarIndex = 0;
		// 单例对象场景切换时需要删除，否则会有问题
		Destroy(PlayerControl.Pc.Player.gameObject);
        PlayerControl.Pc = null;
		Destroy (MainCameControl.Mc);
        MainCameControl.Mc = null;
        PlayerAnimManager.Am = null;
		if (BossControl.BC)
        {
            BossControl.BC.GetBossView().RemoveBoss();
			Destroy (BossControl.BC.GetBossView ());
            Destroy(BossControl.BC);
            BossControl.BC = null;
        }
        StarMgr.GetInstance().Enable(false);

		// 清除使用过的对象 在游戏结束，切换场景时需要清掉
        ObjectPool.GetInstance().Clear();
    }

	/// <summary>
	/// Resets the track to its start: anchor at the origin, section counter and list cursor at 0,
	/// every pre/cur/next reference null, and the lists emptied. Every section GameObject is
	/// destroyed before sectionDic is cleared, so the next load instantiates them again.
	/// </summary>
	public void Clear()
	{
		AnchorPos = Vector3.zero;

		Game.GetInstance().Init();

		SectionNumber = 0;
		nonExtremeInfoIndex = 0;

		preView = null;
		preObstacle = null;
		curView = null;
		curObstacle = null;
		nextView = null;
		nextObstacle = null;

		m_showingOreientation.Clear();
		
		nonExtremeInfoList.Clear();
		specialList.Clear();
		if (sectionDic != null && sectionDic.Count > 0)
		{
			foreach (var item in sectionDic.Values)
			{
				Destroy(item.Section);
			}
		}
		sectionDic.Clear();

		ActionGC();
	}

	#endregion

	#region Load and Parser

	/// <summary>
	/// Runs over many frames. Each step of the simulation works out the speed for the distance
	/// covered so far and picks a view of the current type plus an obstacle for that view at the
	/// matching level. It registers both and adds the section's length. When the speed exceeds 17
	/// the list is final; every view with its top-level obstacles is then registered, followed by
	/// NewMap and Start, and each registered name is loaded and fitted with its scripts.
	/// </summary>
	IEnumerator PreLoadSceneNameListParser(string sceneName)
	{
		// The effect group is loaded first; Clear then destroys any sections from a previous run.
		PreLoadGroup();
		Clear();

		yield return 0;
		var sectionType = SectionType.Straight;
		var speed = Game.GetInstance().moveSpeedState.getSpeed();
		float incSpeed = 1;
		float speedLevelDis = 200;
		float dis = 0;
		bool isExtremeSpeed = false;
		while (true)
		{
			// CaculateSpeed gives 8 + floor(dis / 200) + 1, which is 9 at distance 0, 10 from 200,
			// and 18 once dis reaches 1800, which ends the loop.
			speed = CaculateSpeed(dis, speedLevelDis, incSpeed);
			if (speed > speedLevels[speedLevels.Length - 2])
			{
				isExtremeSpeed = true;
				nonExtremeInfoList.TrimExcess();
				break;
			}
			var nonExtremeInfo = new NonExtremeInfo();
			int speedLevel = DevideSpeedLevel(speedLevels, speed);
			// Speeds 9 to 17 map to levels 0 to 4 by the first ceiling they do not exceed (speed
			// 10 gives 1); the clamp keeps the level within the first five obstacle levels.
			speedLevel = Mathf.Clamp(speedLevel, 0, 4);
			var viewName = viewDic[sectionType].GetName();
			var obstacleName = GetNameFromObstacleDic(viewName, speedLevel);
			// For a straight, new views are drawn one frame at a time until one has an obstacle
			// name at this level. Other types may keep an empty obstacle name, which AddSectionDic
			// ignores.
			if (sectionType == SectionType.Straight)
			{
				while (string.IsNullOrEmpty(obstacleName))
				{
					viewName = viewDic[sectionType].GetName();
					obstacleName = GetNameFromObstacleDic(viewName, speedLevel);
					yield return 0;
				}
			}

			nonExtremeInfo.ViewName = viewName;
			AddSectionDic(viewName, PartType.View, sectionType);
			nonExtremeInfo.ObstacleName = obstacleName;
			AddSectionDic(obstacleName, PartType.Obstacle, sectionType);
			nonExtremeInfoList.Add(nonExtremeInfo);

			// Distance grows by the length of the section just added; after a turn or fork the
			// next type is always Straight.
			dis += lenghDic[sectionType];
			sectionType = RandomNextSectionType(sectionType);
			yield return 0;
		}

		yield return 0;
		// In the random phase any view can appear with a top-level obstacle, so all of them are
		// registered now to have an instance ready.
		if (isExtremeSpeed)
		{
			foreach (var view in viewDic)
			{
				int viewInfoLength = view.Value.Names.Length;
				for (int i = 0; i < viewInfoLength; i++)
				{
					var newViewName = view.Value.Names[i];
					AddSectionDic(newViewName, PartType.View, view.Key);

					// MaxSpeedLevel is 5, so this reads the sixth ObstacleInfo; views with no
					// obstacle entries are skipped.
					var obstacleInfo = GetInfoFromObstacleDic(newViewName, MaxSpeedLevel);
					if (obstacleInfo == null) continue;
					int maxLevelObstacleLength = obstacleInfo.Names.Length;
					for (int j = 0; j < maxLevelObstacleLength; j++)
					{
						AddSectionDic(obstacleInfo.Names[j], PartType.Obstacle, view.Key);
						yield return 0;
					}
					yield return 0;
				}
			}
		}

		AddSectionDic(ConfigGenetic.GetInstance().GetScene(CurSceneName).NewMap, PartType.NewMap, SectionType.Straight);
		// Start is registered only when there is no player yet, the only case in which LoadPlayer
		// places it.
		if (PlayerControl.Pc == null)
		{
			AddSectionDic(ConfigGenetic.GetInstance().GetScene(CurSceneName).StartName, PartType.Start, SectionType.Straight);
		}

		// load sections
		var keys = sectionDic.Keys.ToArray();
		// Each key is a prefab name loaded from task/ plus the scene name in lower case, and is
		// parked at y -300 straight away.
		var length = keys.Length;
		for (int i = 0; i < length; i++)
		{
			var key = keys[i];
			sectionDic[key].Section = UseResourceHelperLoad("task/" + CurSceneName.ToLower(), key);
            SetSectionPos(GetSectionFromDic(key), -300);
			
			if (sectionDic[key].PartType == PartType.View)
			{
				// Views get a SectionAnchor and an OreientationView as their Optimize. Obstacles
				// get OreientationObstacle, NewMap gets OreientationView, and Start keeps a null
				// Optimize.
				sectionDic[key].SectionAnchor = AddScript<SectionAnchor>(sectionDic[key].Section);
				sectionDic[key].Optimize = AddScript<OreientationView>(sectionDic[key].Section);

				if (sectionDic[key].SectionType == SectionType.Straight)        //直道需要添加特定层级关系的logic
				{
					//中间logic
					string str_midName = "SectionStraigtLogic";
					// Both logic children come from the SectionLogic resources and are added only
					// if the prefab lacks them: the middle one at local z 100, halfway along a
					// 200-long straight, and the begin one at the section origin.
					string str_path = "SectionLogic";
					if (null == sectionDic[key].Section.transform.Find(str_midName))
					{
						GameObject go_mid = UseResourceHelperLoad(str_path, str_midName);
						go_mid.transform.parent = sectionDic[key].Section.transform;
						go_mid.transform.localPosition = new Vector3(0f, 0f, 100);
					}

					//上一节logic
					string str_beginStraigtName = "SectionBeginLogic";
					if (null == sectionDic[key].Section.transform.Find(str_beginStraigtName))
					{
						GameObject go_begin = UseResourceHelperLoad(str_path, str_beginStraigtName);
						go_begin.transform.parent = sectionDic[key].Section.transform;
						go_begin.transform.localPosition = new Vector3(0f, 0f, 0f);
					}
				}
			}
			else if (sectionDic[key].PartType == PartType.NewMap)
			{
				sectionDic[key].Optimize = AddScript<OreientationView>(sectionDic[key].Section);
			}
			else if (sectionDic[key].PartType == PartType.Obstacle)
			{
				sectionDic[key].Optimize = AddScript<OreientationObstacle>(sectionDic[key].Section);
			}

			yield return 0;
			// Progress is reported after each key, as i + 1 out of the key count.
			LoadingPanel.GetInstance().ShowLoadingProgress(i + 1, length);
		}

		LightMapManager.instance.SettingLightMaps("task", CurSceneName);

		// LoadPlayer relies on the Start section having been loaded above.
		LoadPlayer();

		// curView is still null after Clear, so this places the first precomputed pair at
		// AnchorPos (zero) with no rotation and skips the turn handling.
		SectionWithSpeedParser(Vector3.zero);
		nextView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.End);

		ActionGC();

		yield return 0;

		Music.GetInstance().Play(Music.MusicType.Back, "voice_guanqia", true, 1f, false);

		StarMgr.GetInstance().Enable(true);
		
		UIManager.getInstance().activePanel("LoadingPanel", false, false,true);
		UIManager.getInstance().activePanel("MainScenePanel", true, false,true);
	}

    /// <summary>
    /// Loads the whole effect resource group up front, with empty completion and progress
    /// callbacks.
    /// </summary>
    void PreLoadGroup()
    {
		ResourceGroup group_1 = ResourceGroupManager.getInstance().createGroup("effect");
		group_1.loadAll(()=>{}, (int offset, int total, string current)=>{});
    }

	/// <summary>
	/// Opens the main panel only when MainScenePanel.Msp is not already set.
	/// </summary>
	void LoadMainPanel()
	{
		if (MainScenePanel.Msp)
        {
            return;
        }
        UIManager.getInstance().activePanel("MainScenePanel", true, false, true);
	}

	/// <summary>
	/// If the player already exists, it is only repositioned and the method returns. Otherwise the
	/// Start section goes to the origin, player_goose_ plus the character id is instantiated at z
	/// -39.5, and PlayerAnimManager and PlayerControl are added to its playerRigid/playerBody
	/// child. The code after Instantiate reads clone, so it depends on the callback having run by
	/// then.
	/// </summary>
	void LoadPlayer(){
		if (PlayerControl.Pc)
        {
			PlayerControl.Pc.InitPlayerPos(new Vector3(0, 0, 0.2f),Vector3.zero);
			PlayerControl.Pc.SetBlinkSuperManEvnetCoroutine();            
			Music.GetInstance().ChangeVolume(Music.MusicType.Back, 0.4f, 2f,0);
			return;
		}
		var startSectionName = ConfigGenetic.GetInstance().GetScene(CurSceneName).StartName;
		SetSectionPosAndEulur(GetSectionFromDic(startSectionName), Vector3.zero, Vector3.zero);		
		
		GameObject clone = null;
		int player_id = CharacterManager.instance.nowID;
		string str_name = "player_goose_" + player_id;

		string path = "player/" + str_name;
		ResourceHelper.Instantiate(path, path, ((_t, res) =>
		{
			clone = Object.Instantiate(res) as GameObject;
			clone.transform.name = str_name;
			clone.transform.position = new Vector3(0, 0, -39.5f);
		}), true, false);

		Transform trans = clone.transform.Find("playerRigid/playerBody");
		trans.gameObject.AddComponent<PlayerAnimManager>();
		trans.gameObject.AddComponent<PlayerControl>();
		
		// Each of these models, and the effect below, is loaded and then handed straight back to
		// the ObjectPool under its name. This leaves a deactivated instance ready for later
		// LoadResObject calls.
		string[] strArray = new string[] { "child_anjila", "child_haimi", "child_tiantian" };
		for (int i = 0; i < strArray.Length; i++)
		{
			string str = strArray[i];
			GameObject obj_nvpai = LoadResObject("models", str);
			UnLoadResObject(obj_nvpai, str);
		}

		string sGafEffName = "stargame001";
		GameObject go_effectBg = LoadResObject("task/stargame", sGafEffName);
		NGUITools.AddMissingComponent<StarGameConfig>(go_effectBg);
		UnLoadResObject(go_effectBg, sGafEffName);

		
	}

    /// <summary>
    /// Registers a name with an empty SectionInfo. Empty names are ignored and the first
    /// registration wins, so a prefab that appears many times in the sequence is loaded only once.
    /// </summary>
    private void AddSectionDic(string key, PartType partType, SectionType sectionType, IOptimize optimize = null, GameObject obj = null)
    {
        if (string.IsNullOrEmpty(key)) { return; }

        if (sectionDic.ContainsKey(key)) { return; }

        sectionDic.Add(key, new SectionInfo<IOptimize>(partType, sectionType, obj, optimize));
    }

	/// <summary>
	/// Places the section that follows curView, using preSectionEluer as its rotation: a left turn
	/// subtracts 90 from the yaw, a right turn adds 90, and a fork goes by the player's lateral
	/// position. The current view's anchor is switched to the matching exit. Names come from the
	/// precomputed list while it lasts, then from random types with top-level obstacles. Does
	/// nothing while a boss exists.
	/// </summary>
	public void SectionWithSpeedParser(Vector3 preSectionEluer)
	{
		if(null != BossControl.BC)		return;
		string viewName = string.Empty;
		string obstacleName = string.Empty;
        if (curView != null)
		{
			switch (curView.SectionType)
			{
				case SectionType.Fork:
					// x at or below 0 on the player body takes the left exit and x above 0 the
					// right one; for example, x -0.5 turns the yaw by -90 and uses EndLeft.
					var playerPosX = PlayerControl.Pc.PlayerBody.localPosition.x;
					if (playerPosX <= 0)
					{
                        preSectionEluer.y -= 90;
						curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.EndLeft);
						CanNewMap = false;
					}
					else if (playerPosX > 0)
					{
                        preSectionEluer.y += 90;
						curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.EndRight);
						// With CanNewMap raised, the right exit leads to the NewMap section with
						// no obstacle, and the method returns early.
						if (CanNewMap)
						{
							viewName = ConfigGenetic.GetInstance().GetScene(CurSceneName).NewMap;
							nextView = GetSectionFromDic(viewName);
							SetSectionPosAndEulur(nextView, AnchorPos, preSectionEluer);
							CanNewMap = false;
							return;
						}
					}
					break;
				case SectionType.Right:
                    preSectionEluer.y += 90;
					curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.End);
					break;
				case SectionType.Left:
                    preSectionEluer.y -= 90;
					curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.End);
					break;
				case SectionType.Straight:
					curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.End);
					break;
				default:
					break;
			}
		}

		// Consumes the next precomputed pair; only straight views raise SectionNumber.
		if (nonExtremeInfoIndex < nonExtremeInfoList.Count)
		{
			viewName = nonExtremeInfoList[nonExtremeInfoIndex].ViewName;
			obstacleName = nonExtremeInfoList[nonExtremeInfoIndex].ObstacleName;
			nonExtremeInfoIndex++;
			var sectionType = GetSectionFromDic(viewName).SectionType;
			if (sectionType == SectionType.Straight)
			{
				SectionNumber += 1;
			}
		}
		else
		{
			// Past the list, the type follows the current view (Straight after any turn or fork)
			// and the obstacle comes from level MaxSpeedLevel. This branch reads curView, so
			// curView must be set.
			var sectionType = RandomNextSectionType(curView.SectionType);
			if (sectionType == SectionType.Straight)
			{
				SectionNumber += 1;
			}
			viewName = viewDic[sectionType].GetName();
			obstacleName = GetNameFromObstacleDic(viewName, MaxSpeedLevel);
		}
		nextView = GetSectionFromDic(viewName);
		SetSectionPosAndEulur(nextView, AnchorPos, preSectionEluer);
        // When BossControl reports that obstacles should not load, no obstacle is placed. Instead,
        // the view's SectionBeginLogic child, if present with its component, gets m_bWillBoss set.
        if (!BossControl.IsNotLoadObstacles())
        {
            nextObstacle = GetSectionFromDic(obstacleName);
            this.SetSectionPosAndEulur(nextObstacle, AnchorPos, preSectionEluer);
        }
        else
        {
			string str_logic = "SectionBeginLogic";
			Transform trans_beginLogic = nextView.Section.transform.Find(str_logic);
			if(null != trans_beginLogic)
			{
				SectionBeginLogic componentLogic = trans_beginLogic.GetComponent<SectionBeginLogic>();
				if(null != componentLogic)
				{
					componentLogic.m_bWillBoss = true;
				}
			}
        }	
	}

    /// <summary>
    /// Arms CanNewMap and places a fork view at AnchorPos with the given rotation, so that
    /// SectionWithSpeedParser can branch to the NewMap section at that fork.
    /// </summary>
    private void ForceNextSectionIsFork(Vector3 eulur)
    {
        CanNewMap = true;
        curView.SectionAnchor.SetSectionAnchor(SectionAnchor.Anchor.End);
        // Takes the first fork entry in sectionDic's enumeration; if there is none, nextView is
        // null and SetSectionPosAndEulur does nothing.
        nextView = sectionDic.Values.FirstOrDefault(s => s.SectionType == SectionType.Fork);
        SetSectionPosAndEulur(nextView, AnchorPos, eulur);

		// If the next precomputed entry is a turn or fork it is skipped, so the forced fork takes
		// its place.
		if (nonExtremeInfoIndex >= nonExtremeInfoList.Count)	return;

		string viewName = nonExtremeInfoList[nonExtremeInfoIndex].ViewName;
		if (GetSectionFromDic(viewName).SectionType != SectionType.Straight)
		{
			nonExtremeInfoIndex++;
		}
    }

    /// <summary>
    /// Parks the obstacle and view the player has left. A view that is one of the boss road objects
    /// stays in place, since OnAddBossNextRoad keeps moving those three.
    /// </summary>
    public void HidePreSection()
    {
        SetSectionPos(preObstacle);
        bool isSpecialItem = true;
        if (m_gBossRoad != null && preView != null)
        {
            for(int index = 0, endcount = m_gBossRoad.Length; index < endcount; index++)
            {
                if (m_gBossRoad[index] && preView.Section.name == m_gBossRoad[index].name)
                {
                    isSpecialItem = false;
                    break;
                }
            }
        }
        if (isSpecialItem)
        {
            SetSectionPos(preView);
        }
    }

    /// <summary>
    /// Returns null for an empty or unknown name instead of throwing, so the result can be passed
    /// straight to SetSectionPos and similar calls that ignore null.
    /// </summary>
    private SectionInfo<IOptimize> GetSectionFromDic(string key)
    {
        if (string.IsNullOrEmpty(key)) { return null; }
        if (sectionDic == null) { return null; }
        if (!sectionDic.ContainsKey(key)) return null;
        return sectionDic[key];
    }

    /// <summary>
    /// Hides a section below the track. x is a random multiple of 50 from -500 to 450 and z a
    /// random multiple of 100 from -1000 to 900, because the integer Random.Range excludes its
    /// upper bound; y is posY. Its Optimize, if any, is deactivated. A null info or a null
    /// GameObject is ignored.
    /// </summary>
    public void SetSectionPos(SectionInfo<IOptimize> sectionInfo, float posY = -300f)
    {
        if (sectionInfo == null) { return; }

        var section = sectionInfo.Section;
        if (section == null) { return; }

        var pos = Vector3.zero;
        pos.x = UnityEngine.Random.Range(-10, 10) * 50;
        pos.z = UnityEngine.Random.Range(-10, 10) * 100; 
        pos.y = posY;
        section.transform.position = pos;

        if (sectionInfo.Optimize != null)
            sectionInfo.Optimize.SetActive(false);
    }

    /// <summary>
    /// Shows a section: sets its world position and Euler angles and activates its Optimize; a null
    /// info or null GameObject is ignored.
    /// </summary>
    public void SetSectionPosAndEulur(SectionInfo<IOptimize> sectionInfo, Vector3 pos, Vector3 eulur)
    {
        if (sectionInfo == null) { return; }

        var section = sectionInfo.Section;
        if (section == null) { return; }

        section.transform.position = pos;
        section.transform.eulerAngles = eulur;

        if (sectionInfo.Optimize != null)
            sectionInfo.Optimize.SetActive(true);
    }

	/// <summary>
	/// Returns null when the view is unknown or has no list. level indexes the per-SpeedLevel list,
	/// so it must be below the number of SpeedLevel values.
	/// </summary>
	private ObstacleInfo GetInfoFromObstacleDic(string key, int level)
	{
        if (obstacleDic == null || obstacleDic.Count == 0) return null;
        if (!obstacleDic.ContainsKey(key)) return null;
        if (obstacleDic[key] == null || obstacleDic[key].Count == 0) return null;
		return obstacleDic[key][level];
	}

	/// <summary>
	/// The empty string stands for no obstacle, and AddSectionDic and GetSectionFromDic both treat
	/// it as nothing.
	/// </summary>
	private string GetNameFromObstacleDic(string key, int level)
	{
		ObstacleInfo obstacleInfo = GetInfoFromObstacleDic(key, level);
		if (obstacleInfo == null) return string.Empty;

		return obstacleInfo.GetName();
	}

    /// <summary>
    /// Speed starts at 8 and gains incSpeed for every full speedLevelDis covered, plus one step
    /// from the start. With dis 450, speedLevelDis 200 and incSpeed 1: floor(2.25) is 2, plus 1 is
    /// 3, so speed 11.
    /// </summary>
    private float CaculateSpeed(float dis, float speedLevelDis, float incSpeed)
    {
        var speed = 8f;
        var speedLevel = Mathf.Floor(dis / speedLevelDis);
        speedLevel += 1;
        speed += speedLevel * incSpeed;
        return speed;
    }

    /// <summary>
    /// Wrappers that return the level as SpeedLevel rather than int.
    /// </summary>
    private SpeedLevel SpeedLevelParser(float speed)
    {
        return (SpeedLevel)DevideSpeedLevel(speed);
    }

    private SpeedLevel SpeedLevelParser(int[] levels, float speed)
    {
        return (SpeedLevel)DevideSpeedLevel(levels, speed);
    }

    /// <summary>
    /// Fixed thresholds matching speedLevels: speeds up to 9, 11, 13, 15, 17 and 20 give Sp010
    /// through Sp020 in order, so 12 gives Sp012. Speeds above 20 keep the initial Sp010.
    /// </summary>
    private int DevideSpeedLevel(float speed){

		int iRetSpeedLevel = (int)SpeedLevel.Sp010;
		if(speed <= 9){
			iRetSpeedLevel = (int)SpeedLevel.Sp010;
		}else if(speed <=11){
			iRetSpeedLevel = (int)SpeedLevel.Sp011;
		}else if(speed <=13){
			iRetSpeedLevel = (int)SpeedLevel.Sp012;
		}else if(speed <= 15){
			iRetSpeedLevel = (int)SpeedLevel.Sp013;
		}else if(speed <= 17){
			iRetSpeedLevel = (int)SpeedLevel.Sp014;
		}else if(speed <= 20){
			iRetSpeedLevel = (int)SpeedLevel.Sp020;
		}

		return iRetSpeedLevel;
	}


    /// <summary>
    /// Returns the index of the first ceiling that speed does not exceed, or -1 when it exceeds
    /// them all. With speedLevels, 15 gives 3 and 15.5 gives 4.
    /// </summary>
    private int DevideSpeedLevel(int[] levels, float speed)
    {
        int speedLevel = -1;
        for (int i = 0; i < levels.Length; i++)
        {
            if (speed <= levels[i])
            {
                speedLevel = i;
                break;
            }
        }
        return speedLevel;
    }

	/// <summary>
	/// Picks one of the SectionType values 0 to 3, since the integer Range(0, 4) returns 0 to 3.
	/// </summary>
	private SectionType RandomNextSectionType()
	{
		
		int iRandomValue = UnityEngine.Random.Range(0, 4);
		iRandomValue = UnityEngine.Random.Range(0, 4);
		SectionType actionType = (SectionType)iRandomValue;
		return actionType;
	}

	/// <summary>
	/// A turn or fork is always followed by a straight; only after a straight is the next type
	/// random, and it can be straight again.
	/// </summary>
	private SectionType RandomNextSectionType(SectionType sectionType)
	{
		if (sectionType != SectionType.Straight) {
			return SectionType.Straight;
		}
		else {
			return RandomNextSectionType();
		}
	}

	/// <summary>
	/// Uses a pooled instance when ObjectPool has one under prefabName, otherwise instantiates
	/// uri/prefabName. Either way the object is renamed to prefabName, which is the name that
	/// sectionDic lookups by object name rely on.
	/// </summary>
	public GameObject UseResourceHelperLoad(string uri, string prefabName){
		GameObject clone = ObjectPool.GetInstance().Get(prefabName);
		if(clone != null){
			clone.name = prefabName;
		}else{
			StringBuilder sp = new StringBuilder(uri);
			sp.Append("/").Append(prefabName);

			ResourceHelper.Instantiate(sp.ToString(), sp.ToString(), ((_t, res) =>
			{
				clone = Object.Instantiate(res) as GameObject;
				clone.name = prefabName;
			}), true, false);
		}
		return clone;
	}

	/// <summary>
	/// Same load, then parents the object and sets its local position and rotation.
	/// </summary>
	public void UseResourceHelperLoad(string uri, string prefabName, Transform parent, Vector3 localPos, Vector3 localEulur){
		Transform clone = UseResourceHelperLoad(uri, prefabName).transform;
		clone.parent = parent;
		clone.localPosition = localPos;
		clone.localEulerAngles = localEulur;
	}

	  	/// <summary>
         /// Particle特效
         /// </summary>
         /// <param name="path"></param>
         /// <param name="prefabName"></param>
         /// <param name="add_name"></param>
         /// <returns></returns>
         public GameObject LoadParticeResEffect(string path, string prefabName, string add_name=null)
         {
             // The pool key is prefabName with add_name appended, so variants of one effect are
             // pooled separately. The pool is asked only when ObjectPool.GetInstance() is truthy.
             // A fresh instance gets ParticleAutoRemove, and every returned object is named after
             // the key it should be pooled under.
             GameObject clone = null;
             string key = prefabName;
			if (null != add_name)
				key += add_name;
				
             if (ObjectPool.GetInstance()) clone = ObjectPool.GetInstance().Get(key);
             if (clone == null)
             {
                 ResourceHelper.Instantiate(path + "/" + prefabName, path + "/" + prefabName, ((_t, res) =>
                 {
                     clone = UnityEngine.Object.Instantiate(res) as GameObject;
                     clone.AddComponent<ParticleAutoRemove>();
                 }), true, false);
             }
             clone.transform.name = key;

             return clone;
         }

	/// <summary>
	/// GameObject加载 除去partical特效
	/// </summary>
	/// <param name="path"></param>
	/// <param name="prefabName"></param>
	/// <returns></returns>
	public GameObject LoadResObject(string path, string prefabName)
	{
		
        // Like LoadParticeResEffect, but without the suffix or ParticleAutoRemove; both pooled and
        // new objects are named prefabName.
        GameObject clone = null;
		string key = prefabName;
	
        if (ObjectPool.GetInstance()) clone = ObjectPool.GetInstance().Get(key);
        if (clone == null)
        {
            ResourceHelper.Instantiate(path + "/" + prefabName, path + "/" + prefabName, ((_t, res) =>
            {
                clone = UnityEngine.Object.Instantiate(res) as GameObject;				
            }), true, false);
        }
        clone.transform.name = key;
        return clone;
	}

	public void UnLoadParticeResEffect(GameObject obj, string keyName_str){
		UnLoadResObject(obj, keyName_str);
	}
		
    /// <summary>
    /// Detaches the object, moves it to the origin while keeping the Euler angles it had under its
    /// former parent, deactivates it and pools it under keyName_str. That key must match the one
    /// the next load asks for.
    /// </summary>
    public void UnLoadResObject(GameObject obj, string keyName_str)
    {
		Transform trans = obj.transform;
		Vector3 v_ori_eular = trans.localEulerAngles;
		trans.parent = null;
		trans.localPosition = Vector3.zero;
		trans.localEulerAngles = v_ori_eular;
		obj.SetActive(false);

        ObjectPool.GetInstance().Add(keyName_str, obj);
    }

    /// <summary>
    /// Always instantiates a new copy of url/mName, bypassing the pool, and places it in world
    /// space.
    /// </summary>
    public void ReconsResouceLoad(string url, string mName, Vector3 pos)
    {
        ResourceHelper.Instantiate(url + "/" + mName, url + "/" + mName, ((_t, res) =>
        {
            GameObject clone = Object.Instantiate(res) as GameObject;
            clone.transform.name = mName;
            clone.transform.position = pos;
        }), true, false);
    }

    /// <summary>
    /// Fresh instance, optionally parented. localPos is treated as a world position when
    /// isWorldPos_b is true. scale_f multiplies the prefab's scale only when above 0.01, so the
    /// default 0 leaves it unchanged.
    /// </summary>
    public void ReconsResouceLoad(string url, string mName, Transform parent, Vector3 localPos, float scale_f = 0, bool isWorldPos_b = false)
    {
        ResourceHelper.Instantiate(url + "/" + mName, url + "/" + mName, ((_t, res) =>
        {
            GameObject clone = Object.Instantiate(res) as GameObject;
            Transform clone_trans = clone.transform;
            clone_trans.name = mName;
            if (parent)
            {
                clone_trans.parent = parent;
            }
            if (isWorldPos_b)
            {
                clone_trans.position = localPos;
            }
            else
            {
                clone_trans.localPosition = localPos;
            }
            // Sets the local rotation to the world rotation the object had after parenting.
            clone_trans.localEulerAngles = clone_trans.eulerAngles;
            if (scale_f > 0.01f)
            {
                clone_trans.localScale = new Vector3(clone_trans.localScale.x * scale_f, clone_trans.localScale.y * scale_f, clone_trans.localScale.z * scale_f);
            }
        }), true, false);
    }

    /// <summary>
    /// 路径点排序
    /// </summary>
    /// <param name="point"></param>
    /// <param name="translist"></param>
    /// <param name="transArray"></param>
    /// <param name="isReverse"></param>
    /// <param name="tranself"></param>
    /// <param name="isRemoveEnds"></param>
    public static void   TransSortPath(string point, List<Transform> translist, ref Transform[] transArray, bool isReverse, Transform tranself, bool isRemoveEnds = false)
    {
        // Collects the siblings of tranself named point followed by 0, 1, 2 and so on, stopping at
        // the first missing index: with children p0, p1 and p3 and point "p", only p0 and p1 are
        // found. A null translist is replaced by a local list that the caller never sees, but
        // transArray always receives the result.
        if (translist == null) { translist = new List<Transform>(); }
        int index = 0;
        StringBuilder nameSp = new StringBuilder();
        Transform child = tranself.parent;
        while (true)
        {
            if (nameSp.Length != 0)
            {
                nameSp.Remove(0, nameSp.Length);
            }
            nameSp.Append(point).Append(index);

            Transform point0 = child.FindChild(nameSp.ToString());
            if (point0)
            {
                index++;
                translist.Add(point0);
            }else
                break;
            
        }

        if (isReverse)      translist.Reverse();

        // With isRemoveEnds set, the first and last points are dropped. This needs at least two
        // points, or RemoveAt throws.
        if (isRemoveEnds)
        {
            translist.RemoveAt(0);
            translist.RemoveAt(translist.Count - 1);
        }

        translist.TrimExcess();

        transArray = new Transform[translist.Count];
        for (int i = 0; i < transArray.Length; i++)
        {
            transArray[i] = translist[i];
        }
    }

    /// <summary>
    /// Tween物体的运动坐标运动路径轴
    /// </summary>
    /// <param name="translist">动态路径转换</param>
    /// <param name="pointPath"></param>
    /// <param name="isReverse">倒转</param>
    /// <param name="isRemoveEnds">是否移除首尾点</param>
    public static void VectorsSortPath(List<Transform> translist, List<Vector3> pointPath, bool isReverse, bool isRemoveEnds = false)
    {
        // Appends the positions to pointPath without clearing it first, then reverses and trims
        // the whole list, including anything it already held. Removing the ends needs at least two
        // entries.
        for (int i= 0; i < translist.Count; i++)
        {
            pointPath.Add(translist[i].position);
        }

        if (isReverse) pointPath.Reverse();

        if (isRemoveEnds)
        {
            pointPath.RemoveAt(0);
            pointPath.RemoveAt(pointPath.Count - 1);
        }

        translist.TrimExcess();
        pointPath.TrimExcess();
    }

	/// <summary>
	/// Reduces a movement vector to a main axis by normalizing it and rounding each component. A
	/// move along +z gives (0,0,1) and Forword. A 45-degree move has components of about 0.71 that
	/// round to 1, and z is tested first, so (1,0,1) also gives Forword. A mostly vertical or zero
	/// vector matches no case and leaves moveAxis unchanged, but MoveDirection is still set.
	/// </summary>
	public void CaculateAxis(Vector3 end, Vector3 start)
    {
		Vector3 direction = end - start;
        Vector3 axis = direction.normalized;
        axis.x = Mathf.Round(axis.x);
        axis.y = Mathf.Round(axis.y);
        axis.z = Mathf.Round(axis.z);

		if (axis.z == 1)
		{
			Game.GetInstance().moveAxis = MoveAxis.Forword;
		}
		else if (axis.z == -1)
		{
			Game.GetInstance().moveAxis = MoveAxis.Back;
		}
		else if (axis.x == 1)
		{
			Game.GetInstance().moveAxis = MoveAxis.Right;
		}
		else if (axis.x == -1)
		{
			Game.GetInstance().moveAxis = MoveAxis.Left;
		}

        Game.GetInstance().MoveDirection = axis;
    }

    /// <summary>
    /// Returns the existing component of type T or adds one, so loading a pooled object again does
    /// not stack duplicates.
    /// </summary>
    public T AddScript<T>(GameObject obj) where T : MonoBehaviour
    {
        var script = obj.GetComponent<T>();

        if (!script)
        {
            script = obj.AddComponent<T>();
        }

        return script;
    }

    /// <summary>
    /// Starts the prop effect on an obstacle section: Fly starts StartFlyStar at localPos and
    /// AbsorbStars starts StartAbsorbStar, both as coroutines on the obstacle component.
    /// DoubleStars does nothing here, because UpdateShowingOrieList applies doubling per obstacle.
    /// Sections without a GameObject or Optimize are skipped.
    /// </summary>
    public void CaptureStarWithPropState(SectionInfo<IOptimize> optimize, Vector3 localPos)
    {
        if (optimize == null) { return; }
        if (optimize.Section == null) { return; }
        if (optimize.Optimize == null) { return; }

        OreientationObstacle orOb = optimize.Optimize as OreientationObstacle;

        switch (Game.GetInstance().propsState)
        {
            case PropsState.Fly:
                orOb.StartCoroutine(orOb.StartFlyStar(localPos));
                break;
            case PropsState.AbsorbStars:
                orOb.StartCoroutine(orOb.StartAbsorbStar());
                break;
            case PropsState.DoubleStars:
                break;
        }
    }

	/// <summary>
	/// Each pass of the loop compares the same threshold, the one at FlyUpGetStarIndex, so at most
	/// one threshold is consumed per call. Example: at index 0, score 40000 returns true and moves
	/// on to 150000; a later call with 100000 returns false. Returns false before any straight is
	/// placed and after all seven thresholds are used.
	/// </summary>
	public bool FlyUpGetStarCondition()
	{
		if (SectionNumber < 1) return false;
        int[] scoreLevelValues = new int[] { 30000, 150000, 250000, 400000, 1500000, 2000000, 4000000 };
		for (int i = 0, length = scoreLevelValues.Length; i < length; i++)
		{
			if (FlyUpGetStarIndex >= length) return false;

			if (Game.GetInstance().CurrantScore >= scoreLevelValues[FlyUpGetStarIndex])
			{
				FlyUpGetStarIndex++;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Calls BeforeEnterFlyUp only if the player's rigid object has no FlyUpGetStarControl yet,
	/// then stashes and hides the visible track.
	/// </summary>
	public void FlyUpGetStarEnter()
	{
		FlyUpGetStarControl flyUpGetStarControl = PlayerControl.Pc.PlayerRigid.gameObject.GetComponent<FlyUpGetStarControl>();
		if (null == flyUpGetStarControl)
        {
            PlayerControl.Pc.BeforeEnterFlyUp();
        }
		GetSpecialSections();
	}


	/// <summary>
	/// Stashes the visible track, then takes straight view names containing 00, 01 or 02, in
	/// viewDic order, as the boss road; at least three must exist, or the index below throws.
	/// BossControl is added once the road is laid out.
	/// </summary>
	public void BattleBossEnter()
    {
		GetSpecialSections();
        List<string> speed_050_sections = new List<string>();
        for (int i = 0, endcount = viewDic[SectionType.Straight].Names.Length; i < endcount; i++)
        {
            string name = viewDic[SectionType.Straight].Names[i];
            if (name == null) continue;
            if (name.Contains("00"))
            {
                speed_050_sections.Add(name);
            }
            else if (name.Contains("01"))
            {
                speed_050_sections.Add(name);
            }
            else if (name.Contains("02"))
            {
                speed_050_sections.Add(name);
            }
        }
        m_gBossRoad = new GameObject[3];
		Transform trans = null;
		Transform trans_begin = null;
        for (int index = 0; index < 3; index++)
        {
            string name = speed_050_sections[index];
            if (name != null)
            {
                var obj = sectionDic[name].Section;
                sectionDic[obj.name].Optimize.SetActive(true);
                // Straights are 200 long, so the three roads at z 0, 200 and 400 meet end to end;
                // their logic children are switched off while they serve as the boss road.
                obj.transform.position = Vector3.forward * index * 200;
                obj.transform.eulerAngles = Vector3.zero;
                m_gBossRoad[index] = obj;
				
				// 清理此道路上的SectionBeginLogic
				trans = m_gBossRoad[index].transform.Find("SectionBeginLogic");
				if(null != trans)
				{
					trans.gameObject.SetActive(false);
				}

				trans_begin = m_gBossRoad[index].transform.Find("SectionStraigtLogic");
				if(null != trans_begin)
				{
					trans_begin.gameObject.SetActive(false);
				}
            }
        }
        this.gameObject.AddComponent<BossControl>();
    }

    /// <summary>
    /// Locks forward motion and parks the current obstacle. Then, for every visible section except
    /// Start and NewMap, it records the position and rotation in specialList and parks the section.
    /// The move direction is saved for ResetSpecialSections.
    /// </summary>
    public void GetSpecialSections()
    {
        Game.GetInstance().moveSpeedState.isLockForward_b = true;
        if (curObstacle != null)
        {
            SetSectionPos(curObstacle, -300);
            curObstacle = null;
        }
        var values = sectionDic.Values.GetEnumerator();
        while (values.MoveNext())
        {
            var section = values.Current.Section.transform;
            if (section.position.y < -100)
            {
                continue;
            }
            if (values.Current.PartType == PartType.Start || values.Current.PartType == PartType.NewMap)
            {
                continue;
            }

            AddSpecialList(section, section.position, section.eulerAngles);
            SetSectionPos(GetSectionFromDic(section.name), -300);
        }
        LastMoveAxis = Game.GetInstance().MoveDirection;
    }

    /// <summary>
    /// Undoes GetSpecialSections: each stored entry calls SetOrientation, its section's Optimize is
    /// reactivated, and the list is emptied. The player is put 170 units along LastMoveAxis from
    /// the current view's origin with that view's rotation, then forward motion is unlocked. Needs
    /// curView and PlayerControl.Pc to be set.
    /// </summary>
    public void ResetSpecialSections()
    {
        Game.GetInstance().moveSpeedState.isLockForward_b = true;
        var specialValues = specialList.GetEnumerator();
        while (specialValues.MoveNext())
        {
            specialValues.Current.SetOrientation();
            sectionDic[specialValues.Current.Tranself.name].Optimize.SetActive(true);
        }
        specialList.Clear();

        Vector3 pos = curView.Section.transform.position;
        Vector3 force_pos = pos + 170f * LastMoveAxis;

        Vector3 curEulur = curView.Section.transform.eulerAngles;
        PlayerControl.Pc.Player.eulerAngles = curEulur;

        PlayerControl.Pc.Player.position = force_pos;
        Game.GetInstance().moveSpeedState.isLockForward_b = false;
        Game.GetInstance().MoveDirection = LastMoveAxis;
        PlayerControl.Pc.SetBlinkSuperManEvnetCoroutine();
    }
    
    /// <summary>
    /// Removes BossControl, turns the boss road logic children back on, parks every visible section
    /// and attaches a NewMapArrow 200 units into the current view. It then announces the next scene
    /// ID and restores the stashed track. Last, it forces a fork at AnchorPos with the current
    /// view's rotation, whose right exit leads to the NewMap section.
    /// </summary>
    public void BattleBossExit()
    {
        PlayerControl.Pc.m_bIsPlayingBoss = false;
        BossControl.BC.RemoveBossSence();
        Destroy(BossControl.BC);
        BossControl.InitBc();
        PlayerControl.Pc.SetBlinkSuperManEvnetCoroutine();
        if (m_gBossRoad != null)
		{
			Transform trans = null;
			Transform trans_begin = null;
			for(int count_i = m_gBossRoad.Length, index = 0; index < count_i; index++)
			{
				if (m_gBossRoad[index] == null) continue;
				// 恢复此道路上的SectionBeginLogic
				trans = m_gBossRoad[index].transform.Find("SectionBeginLogic");
				if (trans)
				{
					trans.gameObject.SetActive(true);
				}

				trans_begin = m_gBossRoad[index].transform.Find("SectionStraigtLogic");
				if (trans_begin)
				{
					trans_begin.gameObject.SetActive(true);
				}
			}
        }
        m_gBossRoad = null;
        var values = sectionDic.Values.GetEnumerator();
        while (values.MoveNext())
        {
            Transform section = values.Current.Section.transform;
            if (section.position.y < -100)
            {
                continue;
            }
            SetSectionPos(GetSectionFromDic(section.name), -300);
        }
        UseResourceHelperLoad("models/special", "NewMapArrow", curView.Section.transform, new Vector3(1, .1f, 200), new Vector3(0, 180, 0));    
        ChangeSceneBar.getInstance.goIn(GetNextSceneID());
        ResetSpecialSections();
        ForceNextSectionIsFork(curView.Section.transform.eulerAngles);
    }

    /// <summary>
    /// Moves one boss road ahead of the others. n_times 1, 2, 3, 4 select roads 0, 1, 2, 0 (n % 3 -
    /// 1, with -1 mapped to 2) and set its z to 400 + n * 200: n 1 moves road 0 from 0 to 600,
    /// right after road 2 at 400.
    /// </summary>
    public void OnAddBossNextRoad(int n_times)
    {
        int i_road_id = n_times % 3 - 1;
        if (i_road_id < 0) i_road_id = 2;
        if (m_gBossRoad != null)
        {
            GameObject go_road = m_gBossRoad[i_road_id];
            if (null != go_road)
            {
                Vector3 v_temp = go_road.transform.position;
                v_temp.z = 400 + n_times * 200;
                go_road.transform.position = v_temp;
            }
        }
    }

    /// <summary>
    /// Puts the three boss roads back at z 0, 200 and 400, keeping their x and y.
    /// </summary>
    public void OnReStarBossRoad()
    {
        if (m_gBossRoad != null)
        {
            for (int count = m_gBossRoad.Length, i_road_id = 0; i_road_id< count; i_road_id++)
            {
                GameObject go_road = m_gBossRoad[i_road_id];
                if (null != go_road)
                {
                    Vector3 v_temp = go_road.transform.position;
                    v_temp.z = i_road_id * 200;
                    go_road.transform.position = v_temp;
                }
            }
        }
    }

    /// <summary>
    /// Adding an obstacle applies double stars at once when that prop is active. Removing one also
    /// turns doubling off for it, but only when the list is not empty.
    /// </summary>
    public void UpdateShowingOrieList(OreientationObstacle orei_value, bool b_active)
    {
        if (b_active)
        {
            m_showingOreientation.Add(orei_value);
            if (Game.GetInstance().propsState == PropsState.DoubleStars)
            {
                orei_value.SetStarsDouble(true);
            }
            return;
        }

        int count_i = m_showingOreientation.Count;
        if (count_i > 0)
        {
            m_showingOreientation.Remove(orei_value);
            orei_value.SetStarsDouble(false);
        }
        return;
    }

    /// <summary>
    /// Switches doubling on or off for every obstacle in the shown list.
    /// </summary>
    public void SetShowingOrieListDouble( bool b_double)
    {
        int count_i = m_showingOreientation.Count;
        if (count_i  > 0)
        {
            for (int i_index = 0;i_index < count_i; i_index++ )
            {
                m_showingOreientation[i_index].SetStarsDouble(b_double);
            }
        }
    }

    /// <summary>
    /// Among visible sections, a view at pos becomes curView and an obstacle at pos becomes
    /// curObstacle, each moving the old value into its pre* field. Unity's Vector3 == allows tiny
    /// float differences. With no obstacle at pos, curObstacle becomes null. The prop effect then
    /// starts on the new obstacle, if there is one.
    /// </summary>
    public void SetCurrentSection(Vector3 pos)
    {
        bool hasObstacle = false;
        var values = sectionDic.Values.GetEnumerator();
        while (values.MoveNext())
        {
            SectionInfo<IOptimize> sectionTemp = values.Current;
            if (sectionTemp.Section.transform.position.y < -100) { continue; }
            if (sectionTemp.Section.transform.position == pos)
            {
                if (sectionTemp.PartType == PartType.View)
                {
                    preView = curView;
                    curView = values.Current;
                }
                else if (sectionTemp.PartType == PartType.Obstacle)
                {
                    hasObstacle = true;
                    preObstacle = curObstacle;
                    curObstacle = values.Current;
                }
            }
        }
        if (!hasObstacle)
        {
            preObstacle = curObstacle;
            curObstacle = null;
        }
        CaptureStarWithPropState(curObstacle, Vector3.zero);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name not in sectionDic, unlike GetSectionFromDic.
    /// </summary>
    public SectionType GetSectionType(string name)
    {
        return sectionDic[name].SectionType;
    }

    /// <summary>
    /// Records a section's pose for ResetSpecialSections; GetSpecialSections calls the Transform
    /// overload directly.
    /// </summary>
    private void AddSpecialList(SectionInfo<IOptimize> section, Vector3 pos, Vector3 eulur)
    {
        if (section == null) { return; }
        var obj = section.Section;
        if (obj == null) { return; }
        AddSpecialList(obj.transform, pos, eulur);
    }

    private void AddSpecialList(Transform trans, Vector3 pos, Vector3 eulur)
    {
        if (trans == null) { return; }
        SpecialItemInfo specialItemInfo = new SpecialItemInfo();
        specialItemInfo.Tranself = trans;
        specialItemInfo.Pos = pos;
        specialItemInfo.Eulur = eulur;
        specialList.Add(specialItemInfo);
    }

    private void OnDestroy()
    {
    }
	#endregion
	#endregion
}
