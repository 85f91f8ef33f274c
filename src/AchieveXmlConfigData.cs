/*
 * Holds one achievement's id and progress state, loading its AchieveConfig attributes whenever id
 * is set, including when restored from JSON.
 */
using Schemas;
using LitJson;

public class AchieveXmlConfigData
{
	public int _id = 0;
	public int state = 0;

	public Schemas.AchieveConfigAchieveAttr achieveConfigData;
	public void initData(JsonData ob)
	{
		id = (int)ob["id"];
		state = (int)ob["state"];
	}
	public int id
	{
		get
		{
			return _id;
		}
		set{
			_id = value;
			achieveConfigData = AchieveConfig.findAttrById (_id);
		}
	}
}
