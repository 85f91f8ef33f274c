using UnityEngine;
using System;

using LitJson;

public class DataManager
{


    /// <summary>
    /// 用户数据存档，唯一需要写入文件的对象
    /// </summary>
    public DataAI dataAI;

    /// <summary>
    /// 这个其实和DataAI是一样的。只不过这个用于JSON文件的解析 
    /// </summary>
    private JsonData jsonObject;

    /// <summary>
    /// 存储读取过来的json文件
    /// </summary>
    private string dataString = string.Empty;

    /// <summary>
    /// 单件模式下的构造函数
    /// </summary>
    private DataManager()
    {
        dataAI = new DataAI();
    }

    /// <summary>
    /// 资源的访问入口
    /// 外部调用DataManager.instance来进行访问。
    /// </summary>
    private static DataManager _instance;
    /// <summary>
    /// 单件模式，提供唯一公共访问入口
    /// </summary>
    /// <value>The instance.</value>
    public static DataManager instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = new DataManager ();
			}
			
			return _instance;
		}
	}

    /// <summary>
    /// 修改货币数量
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="num">Number.</param>
    /// <param name="payRmbKey">Pay rmb key.</param>
    public bool upDataMoney(MoneyType type, int num, string payRmbKey = "")
    {
        // Rejects changes that would go negative and leaves the value as is; RMB is not handled
        // and returns false.
        if (type == MoneyType.star)
        {
            int curnum = dataAI.star + num;
            if (curnum < 0)
                return false;

            dataAI.star += num;
            return true;
        }
        else if (type == MoneyType.diamond)
        {
            int curnum = dataAI.diamond + num;
            if (curnum < 0)
                return false;

            dataAI.diamond += num;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取当前的货币数量
    /// </summary>
    /// <returns>The data money.</returns>
    /// <param name="type">Type.</param>
    public int getDataMoney(MoneyType type)
    {
        if (type == MoneyType.star)
        {
            return dataAI.star;
        }
        else if (type == MoneyType.diamond)
        {
            return dataAI.diamond;
        }

        return 0;
    }

    /// <summary>
    /// 读取存档字符串进行解析
    /// </summary>
    public void ReadData()
    {
        //读取平台提供的存档字符串。
        dataString = GameDataManager.getInstance().gameData.code;

        // Empty save leaves dataAI at its defaults.
        if (dataString == null || dataString == string.Empty)
        {
            return;
        }

        //解析JSON
        jsonObject = JsonMapper.ToObject(dataString);

        UnityEngine.Debug.Log(dataString);
        //读取解析出来的json数据
        dataAI.initData(jsonObject);
    }

    /// <summary>
    /// 序列化存档数据并保存
    /// </summary>
    public void SaveData()
    {
        // Version is bumped before serializing so the saved text carries the new number.
        dataAI.data_version++;
        //进行序列化保存
        string rt = JsonMapper.ToJson(dataAI);
        //GameDataManager使用统一的数据保存方式。
        GameDataManager.getInstance().gameData.code = rt;
        GameDataManager.getInstance().Save();
    }


    /// <summary>
    /// 添加获取的道具列表
    /// </summary>
    /// <param name="item_id">Item_id.</param>
    public void upDataItem(int item_id)
    {
        ItemAI temp = new ItemAI();
        temp.setData(item_id);
        // Throws if itemAIList has no list at item_id.
        dataAI.itemAIList[item_id].Add(temp);
    }
    #region 对外提供的get/set
    /// <summary>
    /// 返回用户的uid
    /// </summary>
    /// <value>The user identifier.</value>
    public int uid
    {
        get { return dataAI.uid; }
        set { dataAI.uid = value; }
    }
    /// <summary>
    /// 返回用户的名称
    /// </summary>
    /// <value>The name.</value>
    public string name
    {
        get { return dataAI.name; }
        set { dataAI.name = value; }
    }
    /// <summary>
    /// 返回逗币数量
    /// </summary>
    /// <value>The ne.</value>
    public int NE
    {
        get { return dataAI.NE; }
        set { dataAI.NE = value; }
    }
    /// <summary>
    /// 返回逗币的升级次数
    /// </summary>
    /// <value>The N e_ BD.</value>
    public int NE_BD
    {
        get { return dataAI.NE_DB; }
        set { dataAI.NE_DB = value; }
    }

    /// <summary>
    /// 取得某个道具的数量
    /// </summary>
    /// <returns>The item numby identifier.</returns>
    /// <param name="item_id">Item_id.</param>
    public int getItemNumById(int item_id)
    {
        // Negative ids are not checked here.
        if (item_id < dataAI.itemAIList.Count
            && dataAI.itemAIList[item_id] != null)
            return dataAI.itemAIList[item_id].Count;
        else
            return 0;
    }

    /// <summary>
    /// 修改自动道具的开启状态
    /// </summary>
    /// <returns><c>true</c>, if data tool aoto was upped, <c>false</c> otherwise.</returns>
    /// <param name="tool_id">Tool_id.</param>
    /// <param name="num">Number.</param>
    public bool upDataToolAoto(int tool_id, int num)
    {
        // Converts item ids 6, 7, 8 to slots 0, 1, 2; lower ids go negative and are not rejected.
        tool_id -= ItemMannger.instance.fashiqiItem_constId;
        if (tool_id < dataAI.toolAutoList.Length)
        {
            int curnum = dataAI.toolAutoList[tool_id] + num;
            // Count never goes below zero; the change is refused instead.
            if (curnum < 0)
            {
                return false;
            }
            dataAI.toolAutoList[tool_id] = curnum;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获得自动道具的开启状态
    /// </summary>
    /// <returns>The data tool aoto.</returns>
    /// <param name="tool_id">Tool_id.</param>
    public int getDataToolAoto(int tool_id)
    {
        tool_id -= ItemMannger.instance.fashiqiItem_constId;
        if (tool_id < dataAI.toolAutoList.Length)
        {
            return dataAI.toolAutoList[tool_id];
        }
        // -1 marks an id beyond the slot range.
        return -1;
    }

    /// <summary>
    /// 返回最高得分
    /// </summary>
    /// <value>The top score.</value>
    public int TopScore
    {
        get
        {
            return dataAI.topScore;
        }
        set
        {
            dataAI.topScore = value;
        }
    }
    #endregion
    /// <summary>
    /// 货币类型
    /// </summary>
    public enum MoneyType
    {
        star,
        diamond,
        RMB,
    }
}
