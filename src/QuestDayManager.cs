using UnityEngine;
using Schemas;
using System;

/// <summary>
/// Singleton that rolls daily tasks over on first access by comparing month lengths of now and the
/// saved time.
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
	/// Fixed target moment; getTime measures against it, not against the next midnight.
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
			// Difference in days-in-month between the current and saved month, not days elapsed;
			// e.g. July (31) vs June (30) gives 1.
			int temp = DateTime.DaysInMonth(DateTime.Now.Year,DateTime.Now.Month)-DateTime.DaysInMonth(questDayXmlConfigData.time.Year,questDayXmlConfigData.time.Month);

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

		// Negative once DateTime.Now passes dateTime_new.
		TimeSpan span = dateTime_new.Subtract(dateTime_now);

		return span;
		


	}

	public void setReceiveFu(int day)
	{
		// day must already be a valid index into receiveList, which newDay leaves empty.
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
