/*
 * Holds the saved daily-task state: a day counter, a time, the task list and receiveList. initData
 * appends the tasks and entries it reads from JSON to the current lists. newDay clears both lists
 * and adds three freshly rolled tasks. isCompletFu rechecks every task in list order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using Schemas;

public class QuestDayXmlConfigData {
	
	public int day=1;
	
	public bool isNull;

	public DateTime time;

	public List<QuestDayAI> dayAttrList = new List<QuestDayAI>();
	public List<int> receiveList = new List<int>();
	public void isCompletFu()
	{
		for(int i = 0;i<dayAttrList.Count;i++)
		{
			 dayAttrList[i].isCompletFu();
		}

	}

	public void  initData(JsonData ob)
	{
		
		isNull = true;
		
		// When the string does not parse, TryParse sets time to DateTime.MinValue.
		DateTime.TryParse((string)ob["time"],out time);


		day = (int)ob["day"];
	
		//解析日常任务
		int i = 0;
		for(i = 0; i < ob["dayAttrList"].Count; i ++)
		{
			JsonData tempJsonDataObj = ob["dayAttrList"][i];
			
			QuestDayAI dayAI = new QuestDayAI();
			dayAI.initData(tempJsonDataObj);
			dayAttrList.Add(dayAI);
		}

		//领取的任务
		if(ob["receiveList"]!=null)
		{
			for(i = 0; i < ob["receiveList"].Count; i ++)
			{
				int temp = (int)ob["receiveList"][i];

				receiveList.Add(temp);

			}

		}

	}

	public void newDay()
	{
		dayAttrList.Clear();
		receiveList.Clear();

		for(int i = 0; i <3; i ++)
		{

			QuestDayAI dayAI = new QuestDayAI();
			dayAI.setData();
			dayAttrList.Add(dayAI);

		}

		
	}

}
