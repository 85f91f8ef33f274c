/*
 * Tracks the level quests and pays each one's award once its requirement is met. init takes the
 * list object held in DataManager.instance.dataAI.questLevelList, so changes made here show in
 * that data. It fills the list only when empty, with one random quest for each difficulty type 0,
 * 1 and 2. Each On...Update handler walks the unfinished quests, keeps those of its own
 * require.quest_type and compares require.num with a game counter. On a match it marks the quest
 * done, adds award.NE to dataAI.NE, calls SaveData and records the id. Handlers read each counter
 * as it stands at the call, so the caller updates it first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 任务系统管理者；
/// 
/// </summary>
public class QuestManager {
	
	/// <summary>
	/// When init fills this list, position i holds type i, and updateQuestList relies on that when
	/// it replaces a quest by index.
	/// </summary>
	public List<QuestLevelXmlConfigData> questLevelList;


	private static QuestManager _instance;
	/// <summary>
	/// Gets each completed quest's id. Because id is an index within one difficulty type, quests of
	/// different types can add the same value, for example both with id 2.
	/// </summary>
	protected List<int> _histories = new List<int>();
	
	/// <summary>
	/// Created on first access. The constructor runs init, which reads DataManager.instance.dataAI
	/// as it is at that moment.
	/// </summary>
	public static QuestManager instance
	{
		get
		{
			if(_instance == null){
				_instance = new QuestManager();
			}
			return _instance;
		}
	}
	
	public QuestManager()
	{
		init();
	}

    
	//加载本地数据
	protected void  init()
	{


		questLevelList = DataManager.instance.dataAI.questLevelList;

		// A saved non-empty list is kept here. The empty check below also skips a non-empty list,
		// so only an empty list gets new quests.
		if(GameDataManager.getInstance().IsJson&&questLevelList.Count>0)
		{
			return;
		}

		if(questLevelList.Count == 0)
		{
			// i is both the difficulty type and the list position; for example, the quest at index
			// 2 gets type_id 2.
			for(int i = 0;i<3;i++)
			{
				QuestLevelXmlConfigData questLevel_Config_data  = new QuestLevelXmlConfigData();
				questLevel_Config_data.setID(i,getRandomQuestLevelId(i));
				questLevelList.Add(questLevel_Config_data);
			}
		}

	}
	
	private int getRandomQuestLevelId(int tpye_id)
	{
		// Random.Range with int bounds excludes the upper bound, so an array of length 5 yields an
		// id from 0 to 4.
		return UnityEngine.Random.Range (0, QuestConfig.findAttrBydifficult_type (tpye_id).Length);
	}
	//刷新指定的任务
	public void updateQuestList(int tpye_id)
	{
		// The new object starts with is_completed false, so the replaced slot can be earned again.
		// tpye_id must already be a valid list index.
		questLevelList[tpye_id] = new QuestLevelXmlConfigData();
		questLevelList[tpye_id].setID(tpye_id,getRandomQuestLevelId(tpye_id));
	}

	
	public void OnQuestDistanceUpdate()
	{
		// Each handler checks only its quest_type. map_id -2 marks a total across runs, while some
		// picks the counter used.
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;
			if(questLevelList[i].xmlConfigData.require.quest_type==1)
			{
                if (questLevelList[i].xmlConfigData.require.some == 1 && questLevelList[i].xmlConfigData.require.map_id == -2&&questLevelList[i].xmlConfigData.require.num<=DataManager.instance.dataAI.all_dist)
				{
					
					// Setting is_completed before paying makes the skip at the top of the loop
					// stop this quest from paying again on later calls.
					questLevelList[i].is_completed = true;
					
					DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
					
					
					
					DataManager.instance.SaveData();
					_histories.Add(questLevelList[i].id);
				}
				// The current scene's config ID must equal map_id. For example, map_id 3 with num
				// 500 completes only in that scene, once MoveDistance reaches 500.
				if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == ConfigGenetic.GetInstance().GetScene(SceneControl.Instance.CurSceneName).ID&&questLevelList[i].xmlConfigData.require.num<=Game.GetInstance().MoveDistance)
				{
					
					questLevelList[i].is_completed = true;
					
					DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
					
					
					
					DataManager.instance.SaveData();
					
					_histories.Add(questLevelList[i].id);
				}
			}
		}
	}
    
    
    
	/// <summary>
	/// Type 2 star quests. With some 1, num is compared with the stored total dataAI.star. With
	/// some 0, it is compared with this run's CurrantStar, which is read once into star1 before the
	/// loop.
	/// </summary>
	public void OnQuestStarUpdate()
	{
		int star1 = (int)Game.GetInstance().CurrantStar;
		int max = questLevelList.Count;
		for(int i = 0;i<max;
		    i++)
		{
			if(questLevelList[i].is_completed) continue;
			if(questLevelList[i].xmlConfigData.require.quest_type==2)
			{
					//星星累加
					if (questLevelList[i].xmlConfigData.require.some == 1 && questLevelList[i].xmlConfigData.require.map_id == -2&&questLevelList[i].xmlConfigData.require.num<=DataManager.instance.dataAI.star)
					{
						
						questLevelList[i].is_completed = true;
						
						DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
						
						
						DataManager.instance.SaveData();
						
						_histories.Add(questLevelList[i].id);
					}
		                        if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == -2&&questLevelList[i].xmlConfigData.require.num<=star1)
		                        {
		                        	
		                        	questLevelList[i].is_completed = true;
					Debug.Log("手机星星任务完成:"+questLevelList[i].is_completed);
		                        	DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
		                        	
		                        	DataManager.instance.SaveData();	                        	
					_histories.Add(questLevelList[i].id);
				}
			}
		}
	}
	
	
    
    
    
	/// <summary>
	/// Type 3 quests complete only when some is 0 and map_id is -2, against Game.CasualNae. Other
	/// some or map_id values never match here.
	/// </summary>
	public void OnQuestNEbumpUpdate()
	{
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;
				if(questLevelList[i].xmlConfigData.require.quest_type==3)
				{
					if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == -2&&questLevelList[i].xmlConfigData.require.num<=Game.GetInstance().CasualNae)
					{
						
						questLevelList[i].is_completed = true;
						
						DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
						
						
						
						DataManager.instance.SaveData();
						
						_histories.Add(questLevelList[i].id);
					}
				}
		}
	}


	/// <summary>
	/// Returns six prop counters in a fixed order. The position is the require.item_id that a type
	/// 4 quest names, so index 0 is propsSuperTouchCount_n and index 5 is propsResistTouchCount_n.
	/// </summary>
	public int[] getPropsCount()
	{
		int[] temps = new int[6];
		
		temps[0] = Game.GetInstance().propsSuperTouchCount_n;
		temps[1] = Game.GetInstance().propsGyroFlyTouchCount_n;
		temps[2] = Game.GetInstance().propsAbsorbStarsTouchCount_n;
		temps[3] = Game.GetInstance().propsAttackTouchCount_n;
		temps[4] = Game.GetInstance().propsDoubleStarsTouchCount_n;
		temps[5] = Game.GetInstance().propsResistTouchCount_n;
		
		return temps;
	}

	/// <summary>
	/// Type 4 quests: only some 0 with map_id -2 is checked, and the count comes from the
	/// getPropsCount slot named by require.item_id.
	/// </summary>
	public void OnQuestGetItemUpdate()
	{
		int[] temps = getPropsCount();  
		
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;

				if(questLevelList[i].xmlConfigData.require.quest_type==4)
				{
					if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == -2)
					{
						int temp_id = questLevelList[i].xmlConfigData.require.item_id;
						// With this range check, an item_id outside 0 to 5, such as 6 or -1,
						// leaves the quest open instead of indexing past the array.
						if(temp_id>=0&&temp_id<temps.Length&&questLevelList[i].xmlConfigData.require.num<=temps[temp_id])
						{
							questLevelList[i].is_completed = true;
							
							DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
							
							DataManager.instance.SaveData();
							
							_histories.Add(questLevelList[i].id);
						}
					}
				}
		}
	}
	//比如用了氮气加速5次
	public void OnQuestUseItemUpdate()
	{

		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;
				if(questLevelList[i].xmlConfigData.require.quest_type==5)
				{
					// Type 5 quests with some 1 and map_id -2. Game.ItemUpRate, cast to int, must
					// reach num. Then the quest's require.item_id must equal one of the three
					// ItemMannger constants checked below.
					if (questLevelList[i].xmlConfigData.require.some == 1 && questLevelList[i].xmlConfigData.require.map_id == -2&&questLevelList[i].xmlConfigData.require.num<=(int)Game.GetInstance().ItemUpRate)
					{

						// The quest's own item id is checked; ids 6, 7 and 8 each pay the same award.
						if(questLevelList[i].xmlConfigData.require.item_id == ItemMannger.instance.fashiqiItem_constId)
						{
							
							questLevelList[i].is_completed = true;
							
							DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
							
							
							
							DataManager.instance.SaveData();
							
							_histories.Add(questLevelList[i].id);
						}


        				if(questLevelList[i].xmlConfigData.require.item_id == ItemMannger.instance.naeBroadItem_constId)
						{
						
							questLevelList[i].is_completed = true;
						
							DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
						
						
						
							DataManager.instance.SaveData();
						
							_histories.Add(questLevelList[i].id);
						}
					
						if(questLevelList[i].xmlConfigData.require.item_id == ItemMannger.instance.starlessItem_constId)
						{
							
							questLevelList[i].is_completed = true;
							
							DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
							
							
							
							DataManager.instance.SaveData();
							
							_histories.Add(questLevelList[i].id);
						}
					
					}
				}
		}
	}
	//复活
	public void OnQuestResurrectionUpdate()
	{
		// Type 6 quests with some 1 and map_id -2 complete once dataAI.resurrectionNum reaches
		// num.
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;
            if (questLevelList[i].xmlConfigData.require.quest_type == 6 && questLevelList[i].xmlConfigData.require.some == 1 && questLevelList[i].xmlConfigData.require.map_id == -2 && questLevelList[i].xmlConfigData.require.num <= DataManager.instance.dataAI.resurrectionNum)
				{

                questLevelList[i].is_completed = true;
                
                DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
                
                
                
                DataManager.instance.SaveData();
                
                _histories.Add(questLevelList[i].id);

					
				}
				}
	}

	/// <summary>
	/// Type 7 quests with some 1 and map_id -2 compare num with dataAI.NE_DB.
	/// </summary>
	public void OnQuestUpNeDbUpdate()
	{
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;

            if (questLevelList[i].xmlConfigData.require.quest_type == 7 && questLevelList[i].xmlConfigData.require.some == 1 && questLevelList[i].xmlConfigData.require.map_id == -2 && questLevelList[i].xmlConfigData.require.num <= DataManager.instance.dataAI.NE_DB)
				{
					
					
					
					questLevelList[i].is_completed = true;
					
					DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;
					
					
					
					DataManager.instance.SaveData();
					
					_histories.Add(questLevelList[i].id);
					
					
				}
			
		}
	}



	/// <summary>
	/// Type 8 quests have a branch each for map_id 0, 1 and -2. All three need some 0 and test
	/// dataAI.beatAnJieNum, so map_id only decides whether any branch applies.
	/// </summary>
	public void OnQuestWinbossUpdate()
	{
		
		for(int i = 0,max=questLevelList.Count; i<max ; i++)
		{
			if(questLevelList[i].is_completed) continue;
            if (questLevelList[i].xmlConfigData.require.quest_type == 8)
            {

                //任意舱室的boss
                if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == 0 && questLevelList[i].xmlConfigData.require.num <= DataManager.instance.dataAI.beatAnJieNum)
                {


                    questLevelList[i].is_completed = true;

                    DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;

                    DataManager.instance.SaveData();

                    _histories.Add(questLevelList[i].id);
                }

                //新星舱室boss
                if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == 1 && questLevelList[i].xmlConfigData.require.num <= DataManager.instance.dataAI.beatAnJieNum)
                {
                    questLevelList[i].is_completed = true;

                    DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;

                    DataManager.instance.SaveData();

                    _histories.Add(questLevelList[i].id);
                }

                if (questLevelList[i].xmlConfigData.require.some == 0 && questLevelList[i].xmlConfigData.require.map_id == -2 && questLevelList[i].xmlConfigData.require.num <= DataManager.instance.dataAI.beatAnJieNum)
                {

                    questLevelList[i].is_completed = true;

                    DataManager.instance.dataAI.NE += questLevelList[i].xmlConfigData.award.NE;

                    DataManager.instance.SaveData();

                    _histories.Add(questLevelList[i].id);
                }

				

				
			}
		}
	}
    
    
    
	
}
