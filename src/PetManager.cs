/*
 * Builds the pet list once, on first access to instance: it keeps the saved list from DataManager
 * when the save matched this device and already holds pets, otherwise it appends one entry per
 * configured pet. initData sums the ability bonuses of pets marked isLock, and upLevel changes one
 * pet's level and then recomputes those sums. nowID selects the current pet, whose entry PetData
 * caches.
 */
using System.Collections.Generic;
using LitJson;
using Schemas;

public class PetManager
{
    /// <summary>
    /// 自动拾取时间延长
    /// </summary>
    public int add_item_time;

    /// <summary>
    /// 增加分数
    /// </summary>
    public int add_score;

    /// <summary>
    /// 概率获得钻石
    /// </summary>
    public int add_DB;

    // 当前宠物私有变量
    public int _nowID = 0;

    // 当前宠物公共变量
    protected PetXmlConfigData _petData;
    // 宠物列表
    public List<PetXmlConfigData> petList;

    // 初始化单例
    private static PetManager _instance;

    private PetManager()
    {

        init();
    }
    public static PetManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PetManager();
            }
            return _instance;
        }
    }

    void init()
    {
        // petList is the same list object as the saved one, so pets added below become part of the
        // saved data.
        petList = DataManager.instance.dataAI.petList;
        if(GameDataManager.getInstance().IsJson&&petList.Count>0) return;
        int addLen = PetConfig.getAll().Length;
        for (int i = 0; i < addLen; i++)
        {
            if (DataManager.instance.dataAI.petList.Count < 0) continue;
            PetXmlConfigData petData = new PetXmlConfigData();
            // id is set before level because the level setter reads petConfigData, which the id
            // setter looks up.
            petData.id = i;
            petData.level = -1;
            // Pets with lock_type 0 start with isLock true at level 0; all others stay at level
            // -1.
            if (petData.petConfigData.lockAttr.lock_type == 0)
            {
                petData.isLock = true;
                petData.level = 0;
            }
            else
            {
                petData.isLock = false;
            }
            petList.Add(petData);
        }
    }
    public void upLevel(int id,int level){
        petList[id].level = level;
        initData();
    }
    public void initData(){
        add_item_time = 0;
        add_score = 0;
        add_DB = 0;
        for (int i = 0; i < petList.Count; i++)
        {
            PetXmlConfigData data = petList[i];
            if (data.isLock)
            {
                add_item_time+=data.petConfigData_Ability.add_item_time;
                add_score+=data.petConfigData_Ability.add_score;
                add_DB+=data.petConfigData_Ability.add_DB;
            }
        }
    }
    public int nowID
    {
        get{
            return _nowID;
        }
        set{
            _nowID = value;
            // Clearing the cache makes PetData read petList again at the new index.
            _petData = null;
        }
    }
    public PetXmlConfigData PetData
    {
        get
        {
            if (_petData == null)
            {
                _petData = petList[_nowID];
            }
            return _petData;
        }
    }

}
