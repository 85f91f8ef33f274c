/*
 * Keeps the achievement list that lives inside the save data and, on each update call, marks
 * entries whose requirement is met by setting their state to 1. The singleton's constructor runs
 * init, which takes DataAI's achieveList by reference and, unless JSON data already filled it,
 * appends one entry per AchieveConfig record with id equal to its index. Each On…Update method
 * scans the list for one achieve_type and compares require.num with a saved running total or a
 * value from the current Game run. Where both kinds exist, some==1 selects the total and some==0
 * the run value. An entry already at state 2 is never changed by any of these methods.
 */
using System.Collections.Generic;
using UnityEngine;
using Schemas;

public class AchieveManager
{
	private AchieveManager()
	{
		init ();
	}
	private static AchieveManager _instance;
	/// <summary>
	/// Created on first access, so the list is bound to whatever DataAI holds at that moment;
	/// DataAI.initData clears and refills that same list object rather than replacing it, so a
	/// later load is still seen here.
	/// </summary>
	public static AchieveManager instance
	{
		get 
		{
			if (_instance == null)
				_instance = new AchieveManager ();
			return _instance;
		}
	}
	/// <summary>
	/// Same object as DataManager.instance.dataAI.achieveList, so state changes made here are what
	/// DataManager.SaveData writes out.
	/// </summary>
	public List<AchieveXmlConfigData> achieveList;
	protected void init()
	{
		achieveList = DataManager.instance.dataAI.achieveList;
		
		// With JSON save data and a non-empty list, the loaded entries and their states are kept
		// as they are; in any other case new entries are appended to whatever the list already
		// holds.
		if(GameDataManager.getInstance().IsJson&&achieveList.Count>0)
			return;
		
		AchieveXmlConfigData achieve;
		int max = AchieveConfig.getAll ().Length;
		for(int i=0;i<max;i++)
		{
			if(DataManager.instance.dataAI.achieveList.Count < 0)
				continue;
			
			achieve = new AchieveXmlConfigData ();
			// Setting id also looks up the AchieveConfig attributes, which every update method
			// later reads through achieveConfigData.
			achieve.id = i;
			achieveList.Add (achieve);
		}
	}

	/// 成就 -累计节拍 7x1781日
	public void OnAchieveNEbumpUpdate()
	{
		int BeatAmount = Game.GetInstance ().CasualNae;
		// Each call adds the run's CasualNae to the saved total, so it is meant to run once per
		// run; a second call counts the same run again.
		DataManager.instance.dataAI.all_CasualNae +=BeatAmount;
		
		int max = achieveList.Count;
		for (int i=0; i< max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==1)
			{
				// Example: with num 100 and a run of 120 beats, the some==0 entry passes on this
				// run alone; a some==1 entry with a saved total of 90 becomes 90 + 120 = 210 and
				// also passes.
				if(achieveList[i].achieveConfigData.require.some==0 &&
				   achieveList[i].achieveConfigData.require.map_id==-2 &&
				   achieveList[i].achieveConfigData.require.num<=BeatAmount &&
				   achieveList[i].state!=2)achieveList[i].state=1;
				
				if(achieveList[i].achieveConfigData.require.some==1 &&
				   achieveList[i].achieveConfigData.require.map_id==-2 &&
				   achieveList[i].achieveConfigData.require.num<=DataManager.instance.dataAI.all_CasualNae &&
				   achieveList[i].state!=2)achieveList[i].state=1;
			}
		}
	}

	

	/// 成就 - 闪现
	public void OnAchieveUseItemUpdate()
	{
		int max = achieveList.Count;
		for (int i=0; i<max; i++)
		{
			// Here some==1 is paired with the current run's ItemUpRate, truncated to int, and the
			// entry must also name one of the item ids 6, 7 or 8.
			if(achieveList[i].achieveConfigData.require.achieve_type==2 &&
			   achieveList[i].achieveConfigData.require.some==1 &&
			   achieveList[i].achieveConfigData.require.map_id ==-2 &&
			   achieveList[i].achieveConfigData.require.num <= (int)Game.GetInstance().ItemUpRate)
			{
				// The achievement's own item id decides whether it counts.
				if(achieveList[i].achieveConfigData.require.item_id == ItemMannger.instance.fashiqiItem_constId && achieveList[i].state !=2)achieveList[i].state = 1;
				if(achieveList[i].achieveConfigData.require.item_id == ItemMannger.instance.naeBroadItem_constId && achieveList[i].state !=2)achieveList[i].state = 1; 
				if(achieveList[i].achieveConfigData.require.item_id == ItemMannger.instance.starlessItem_constId && achieveList[i].state !=2)achieveList[i].state = 1;
			}
		}
	}
	
	/// 成就 - 收集道具	-7x1801
	public void OnAchieveGetItemUpdate()
	{
		// Adds this call's per-item counts into the saved ItemGetNum totals; curNum must be no
		// longer than ItemGetNum, which DataAI creates with six slots, and repeated calls add the
		// same counts again.
		int[] curNum = QuestManager.instance.getPropsCount();
		for (int j=0; j<curNum.Length; j++)
			DataManager.instance.dataAI.ItemGetNum[j] += curNum[j];

		int max = achieveList.Count;
		for (int i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==5 &&
			   achieveList[i].achieveConfigData.require.some==1 &&
			   achieveList[i].achieveConfigData.require.map_id ==-2 )
			{
				int item_id = achieveList[i].achieveConfigData.require.item_id;
				
				// Out-of-range item ids are skipped.
				if(item_id >= 0 && item_id < curNum.Length)
				{
					// Compares against the saved total rather than this call's count; e.g. num 10,
					// a total of 7 before and 3 collected now gives 10, which passes.
					if(achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.ItemGetNum[item_id] && achieveList[i].state !=2)
						achieveList[i].state = 1;
				}
			}
		}
	}

	//更新复活任务的状态
	public void OnAchieveResurrectionUpdate()
	{
		// Reads only the saved resurrectionNum; this method does not increment it.
		int max = achieveList.Count;
		for (int i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==4 &&
			   achieveList[i].achieveConfigData.require.some==1 &&
			   achieveList[i].achieveConfigData.require.map_id ==-2 && 
			   achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.resurrectionNum
			   && achieveList[i].state !=2 )achieveList[i].state = 1;
		}
	}


	/// 成就 -累计跑酷距离	/7x1811
	public void OnAchieveDistanceUpdate()
	{
		int max = achieveList.Count;
		for (int i = 0; i<max; i++)
		{
			if (achieveList[i].achieveConfigData.require.achieve_type == 6)
			{

				// all_dist is only read here, unlike the beat and item totals, which the earlier
				// methods add to themselves.
				if(achieveList[i].achieveConfigData.require.some == 1 && 
				   achieveList[i].achieveConfigData.require.map_id ==-2 && 
				   achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.all_dist
				   && achieveList[i].state !=2 )
					achieveList[i].state = 1;
				
				
				// The some==0 entries compare against the current run's MoveDistance instead of
				// the saved total.
				if(achieveList[i].achieveConfigData.require.some == 0 && 
				   achieveList[i].achieveConfigData.require.map_id ==-2 && 
				   achieveList[i].achieveConfigData.require.num <= Game.GetInstance().MoveDistance
				   && achieveList[i].state !=2 )
					achieveList[i].state = 1;
				
			}
		}
	}
	
	/// 成就 - 获得星星 /7x1804
	public void OnAchieveStarUpdate()
	{
		
		// CurrantStar is truncated to int for the per-run check; the some==1 check uses
		// dataAI.star, the star count currently held.
		int CurrantStar =(int) Game.GetInstance().CurrantStar;
		
		int max = achieveList.Count;
		for (int i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==7)
			{
				if(achieveList[i].achieveConfigData.require.some==1 && 
				   achieveList[i].achieveConfigData.require.map_id ==-2 && 
				   achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.star
				   && achieveList[i].state !=2 )achieveList[i].state=1;
				
				
				if(achieveList[i].achieveConfigData.require.some==0 && 
				   achieveList[i].achieveConfigData.require.map_id ==-2 && 
				   achieveList[i].achieveConfigData.require.num <= CurrantStar
				   && achieveList[i].state !=2 )achieveList[i].state=1;
			}
		}
	}
	
	/// 成就 -同一局拥有全部道具 / 7×1630
	public void OnAchieveAllItemUpdate()
	{
		
		int max = achieveList.Count;
		for (int i=0; i<max; i++)
		{
			// Type 5 with some==0 and item_id -2 is kept apart from the per-item type 5 entries
			// handled in OnAchieveGetItemUpdate; it passes only when all six touch counters from
			// Game are at least 1, and num is not consulted.
			if (achieveList[i].achieveConfigData.require.achieve_type == 5 &&
			    achieveList[i].achieveConfigData.require.some == 0 &&
			    achieveList[i].achieveConfigData.require.map_id == -2 &&
			    achieveList[i].achieveConfigData.require.item_id == -2 &&
			    Game.GetInstance().propsSuperTouchCount_n >= 1 && 
			    Game.GetInstance().propsGyroFlyTouchCount_n >=1  && 
			    Game.GetInstance().propsAbsorbStarsTouchCount_n >= 1  && 
			    Game.GetInstance().propsAttackTouchCount_n >= 1 && 
			    Game.GetInstance().propsDoubleStarsTouchCount_n >= 1 && 
			    Game.GetInstance().propsResistTouchCount_n >= 1 && 
			    achieveList[i].state !=2 )achieveList[i].state = 1;
		}
	}
	
	/// 成就 - 打败boss	7x1843
	public void OnAchieveWinbossUpdate()
	{
		int max = achieveList.Count;
		// Logs the list size on every call.
		Debug.Log ("count:"+max);
		for (int i = 0; i < max; i++)
		{
			// No some or map_id filter here: every type 3 entry compares num against the saved
			// beatAnJieNum.
			if (achieveList[i].achieveConfigData.require.achieve_type == 3 &&
			    achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.beatAnJieNum
			    && achieveList[i].state !=2 )achieveList[i].state = 1;
		}
	}

	/// 角色 - 解锁
	public void OnAchieveCharacterLockUpdate()
	{
		int max = achieveList.Count;
		int maxCharacter = DataManager.instance.dataAI.characterList.Count;

		int i,ii;
		
		for (i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==8)
			{
				// An entry is marked as soon as any character has isLock set; num is not consulted
				// and the loop continues after a match.
				for(ii=0; ii<maxCharacter; ii++)
				{
					if(DataManager.instance.dataAI.characterList[ii].isLock && achieveList[i].state !=2 ) achieveList[i].state=1;
				}
			}
		}
	}
	/// 角色 - 等级
	public void OnAchieveCharacterLevelUpdate()
	{
		int max = achieveList.Count;
		int maxCharacter = DataManager.instance.dataAI.characterList.Count;
		
		int i,ii;       
		
		for (i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==10)
			{
				for(ii=0;ii<maxCharacter;ii++)
				{
					// The character's current ability level must equal exactly 5.
					if(DataManager.instance.dataAI.characterList[ii].characterConfigData_Ability.level==5 && achieveList[i].state !=2 )achieveList[i].state=1;
				}
			}
		}
	}
	/// 伙伴 - 解锁
	public void OnAchievePetLockUpdate()
	{
		int max = achieveList.Count;
		int maxPet=DataManager.instance.dataAI.petList.Count;
		
		int i,ii;       
		
		for (i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==12)
			{
				for(ii=0; ii<maxPet;ii++)
				{   
					// Same rule as the character version: any pet with isLock set marks every type
					// 12 entry.
					if(DataManager.instance.dataAI.petList[ii].isLock && achieveList[i].state !=2 ) achieveList[i].state=1;
				}
			}
		}
	}

	/// 伙伴 - 等级
	public void OnAchievePetLevelUpdate()
	{
		int max = achieveList.Count;
		int maxPet = DataManager.instance.dataAI.petList.Count;
		
		int i,ii;       
		
		for (i=0; i<max; i++)
		{
			if(achieveList[i].achieveConfigData.require.achieve_type==13)
			{
				for(ii=0; ii<maxPet;ii++)
				{   
					// Any pet whose current ability level is exactly 5 marks every type 13 entry.
					if(DataManager.instance.dataAI.petList[ii].petConfigData_Ability.level==5 && achieveList[i].state !=2 )achieveList[i].state=1;
				}
			}
		}
	}
	/// 任务 -累计参与跑酷多少次
	public void OnAchieveRunNumUpdate()
	{
		int max = achieveList.Count;
		
		int i;
		
		for (i=0; i<max; i++)
		{
			// Compares the saved all_runNum, which this method does not change.
			if(achieveList[i].achieveConfigData.require.some==1 && 
			   achieveList[i].achieveConfigData.require.map_id ==-2 && 
			   achieveList[i].achieveConfigData.require.achieve_type==11 &&
			   achieveList[i].achieveConfigData.require.num <= DataManager.instance.dataAI.all_runNum &&
			   achieveList[i].state !=2 )achieveList[i].state=1;
		}
		
	}
	
	
	/// 成就 -累计滑动
	public void OnAchieveSlideUpdate()
	{
	}
}
