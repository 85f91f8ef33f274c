/*
 * One level quest, known by its difficulty type_id and an index id; xmlConfigData looks up its
 * config on every read as QuestConfig.findAttrBydifficult_type(type_id)[id], and initData restores
 * only type_id, id and is_completed.
 */
using UnityEngine;
using LitJson;
using Schemas;
public class QuestLevelXmlConfigData{
	
	public int type_id;
	
	public int id;//第几关，具体哪一关由问题随机器随机出来，该字段用于描述随机出问题那一关的序列编号
	
	public int event_value;
	
	public bool is_completed;
	
	public QuestConfigQusetAttrQuest_level questConfigData_qusetLevel;
	
	public void initData(JsonData ob)
	{
		type_id = (int)ob["type_id"];
		
		id = (int)ob["id"];
		
		is_completed = (bool)ob["is_completed"];
	}
	
	public void setID(int type_idTemp,int idTemp)
	{
		
		type_id = type_idTemp;
		
		id = idTemp;
	}
	
	public QuestConfigQusetAttrQuest_level xmlConfigData {
		get {
			return QuestConfig.findAttrBydifficult_type(type_id)[id];
		}
	}
}
