/*
 * One daily task, either restored from saved JSON by initData or rolled fresh by setData; both set
 * dayAttr from QuestConfig.getQuestDayAll().attr at index ran. setData records the player's
 * current count of dayAttr.item_id as initNum, and isCompletFu sets isComplete once that count
 * reaches initNum plus dayAttr.item_num; for example, 4 held plus 3 required completes at 7.
 * isCompletFu only ever sets isComplete to true.
 */
using UnityEngine;
using System;
using Schemas;
using LitJson;

//日常任务
public class QuestDayAI {
	
	public bool  isComplete;

	public int  initNum;

	public QuestConfigQusetAttrQuest_dayAttr dayAttr;

	public int ran;
	
	public int  id;

	public string  icon;
	
	public string name;

	public string explain;

	public int item_id;

	public int item_num;

	public QuestDayAI(){}
	
	public void  initData(JsonData ob)
	{

		isComplete = (bool)ob["isComplete"];

		initNum = (int)ob["initNum"];

		ran = (int)ob["ran"];

		dayAttr = QuestConfig.getQuestDayAll().attr[ran];


		id = (int)ob["id"];
		
		icon = (string)ob["icon"]; 
		
		name = (string)ob["name"];
		
		explain = (string)ob["explain"];

		item_id = (int)ob["item_id"];

		item_num = (int)ob["item_num"];

	}

	public void setData()
	{
		ran = UnityEngine.Random.Range(0, QuestConfig.getQuestDayAll().attr.Length);

		dayAttr = QuestConfig.getQuestDayAll().attr[ran];


		initNum =	DataManager.instance.getItemNumById(dayAttr.item_id);

		id = dayAttr.id;
		
		icon = dayAttr.icon; 
		
		name = dayAttr.name;
		
		explain = dayAttr.explain;
		
		item_id = dayAttr.item_id;
		
		item_num = dayAttr.item_num;


	}

	public bool isCompletFu()
	{
		if(DataManager.instance.getItemNumById(dayAttr.item_id)>=initNum+dayAttr.item_num)
		{
			isComplete = true;
		}
		return isComplete;
	}

	
}
