using UnityEngine;
using Schemas;
using System;

/// <summary>
/// Singleton that rolls daily tasks over on first access by comparing today's date with the saved
/// time's.
/// </summary>
public class QuestDayManager {

	public QuestDayXmlConfigData questDayXmlConfigData;

	private static QuestDayManager _instance;
	
	public static QuestDayManager instance
	{
		get
		{
			if(_instance == null){
				_instance = new QuestDayManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Target moment; getTime sets it to the next midnight and measures against it.
	/// </summary>
	DateTime dateTime_new = new DateTime(2014, 6, 21, 0, 0 , 0); 
	
	DateTime dateTime_now  = new DateTime(2014, 6, 20, 15, 18 , 20); 


	public QuestDayManager()
	{
		init();
	}

	private void init()
	{

		Debug.Log("初始日常任务");
		
		questDayXmlConfigData = DataManager.instance.dataAI.questDayXmlConfigData;

		if(DataManager.instance.dataAI.questDayXmlConfigData.dayAttrList.Count>0)
		{
			// Days elapsed between the saved date and today's; e.g. June 30 to July 1 gives 1.
			int temp = (DateTime.Now.Date - questDayXmlConfigData.time.Date).Days;

			if(temp==0)
			{
				questDayXmlConfigData.time = DateTime.Now;
			}
			else if(temp==1)
			{
				
				questDayXmlConfigData.time = DateTime.Now;
				
				// Counts the day forward and draws three fresh tasks, clearing what was received.
				questDayXmlConfigData.day++;
				questDayXmlConfigData.newDay();
			}
			else 
			{
				questDayXmlConfigData.time = DateTime.Now;
				questDayXmlConfigData.day=1;
				questDayXmlConfigData.newDay();
			}

		}
		else
		{
			// No saved tasks: start from day 1 with a fresh draw.
			questDayXmlConfigData.day=1;

			questDayXmlConfigData.time = DateTime.Now;
			
			questDayXmlConfigData.newDay();
		}
	}

	public TimeSpan getTime()
	{
		dateTime_now = DateTime.Now;
		dateTime_new = dateTime_now.Date.AddDays(1);

		// Time left until the next daily reset at midnight.
		TimeSpan span = dateTime_new.Subtract(dateTime_now);

		return span;
		


	}

	public void setReceiveFu(int day)
	{
		// newDay leaves receiveList empty, so it is filled with 0 up to day first.
		while(questDayXmlConfigData.receiveList.Count <= day) questDayXmlConfigData.receiveList.Add(0);
		questDayXmlConfigData.receiveList[day] = 1;
	}


	/// <summary>
	/// item_id is not used; every task rechecks against its own item.
	/// </summary>
	public void upDataItem(int item_id)
	{
		questDayXmlConfigData.isCompletFu();
	}
}
