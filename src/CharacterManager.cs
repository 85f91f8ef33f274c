/*
 * Singleton that binds to the character list in the save data and, when the save is not JSON,
 * fills it with one entry per CharacterConfig record. Each entry starts at level -1; records with
 * lock_type 0 begin with isLock set and level 0. nowID selects which entry CharacterData returns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Schemas;

public class CharacterManager {

	private CharacterManager()
	{
		init ();
	}
	private static CharacterManager _instance;
	public static CharacterManager instance
	{
		get 
		{
			if (_instance == null)
				_instance = new CharacterManager ();
			return _instance;
		}
	}
	private void init()
	{
		characterList = DataManager.instance.dataAI.characterList;
		// When IsJson is true the list is left as loaded, even if it is empty.
		if(GameDataManager.getInstance().IsJson == true)
		{
			return;
		}

		CharacterXmlConfigData temp;
		int max = CharacterConfig.getAll().Length;
		for(int i=0;i<max;i++)
		{
			if(DataManager.instance.dataAI.characterList.Count < 0)continue;
			temp = new CharacterXmlConfigData ();
			
			// id is set before level because the level setter reads characterConfigData.
			temp.id = i;
			temp.level = -1;
			if(temp.characterConfigData.lockAttr.lock_type==0)
			{
				temp.isLock=true;
				temp.level=0;
			}
			else
			{
				temp.isLock=false;
			}
			characterList.Add(temp);
		}
	}
	/// <summary>
	/// Indexes by list position, which matches id for lists built by init.
	/// </summary>
	public void upLevel(int id,int level)
	{
		characterList [id].level = level;
	}

	public List<CharacterXmlConfigData> characterList;

	protected int _nowID=0;
	public int nowID
	{
		get{
			return _nowID;
		}
		set{
			_nowID = value;
		}
	}

	protected CharacterXmlConfigData _characterData;
	public CharacterXmlConfigData CharacterData
	{
		get{
			_characterData = characterList[_nowID];
			return _characterData;
		}
	}



}
