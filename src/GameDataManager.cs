/*
 * Keeps one GameData per process, saves it as a serialized string in gamedb.dat under the
 * persistent data path through xs, and loads it back. Load accepts the stored data only when its
 * key equals this device's identifier and records that in IsJson. Either way it then loads the
 * character, pet, achievement and quest configs.
 */
using System;
using UnityEngine;
using System.Security;
using System.Xml.Serialization;
using System.Collections.Generic;

[Serializable]
public class GameData
{
	public string key;
	public int gold;
	public string code = string.Empty;
	public List<string> items = new List<string>();
	public List<string> equips = new List<string>();

	public GameData()
	{
		gold = 0;
		items.Clear();
		equips.Clear();
	}
}
	
public class GameDataManager
{
	public GameData gameData;

	protected static GameDataManager instance = null;
	string dataFileName = "gamedb.dat";
	public bool IsJson{get;private set;}
	private XmlSaver xs = new XmlSaver();

	public GameDataManager()
	{
		gameData = new GameData();
		gameData.key = SystemInfo.deviceUniqueIdentifier;
	}

	public static GameDataManager getInstance()
	{
		if (instance == null)
		{
			instance = new GameDataManager();
		}
		return instance;
	}

	public void Save()
	{
		string throneFile = GetDataPath() + "/" + dataFileName;
		string gdres = xs.SerializeObject(gameData, typeof(GameData));
		xs.CreateXML(throneFile, gdres);
	}

	public void Load()
	{
		string throneFile = GetDataPath() + "/" + dataFileName;
		if (xs.hasFile(throneFile))
		{
			string gdres = xs.LoadXML(throneFile);
			GameData obj = xs.DeserializeObject(gdres, typeof(GameData)) as GameData;
			// IsJson is true only when the saved key matches the key set in the constructor;
			// PetManager reads it to decide whether to keep the saved pet list.
			IsJson = obj.key == gameData.key;
			if (IsJson)
			{
				gameData = obj;
			}
			CharacterConfig.loadFromLocal ();
			PetConfig.loadFromLocal ();
			AchieveConfig.loadFromLocal ();
			QuestConfig.loadFromLocal ();
			// Saved player data is read only when the file exists.
			DataManager.instance.ReadData ();	
		}
        else
        {
			if (gameData != null)
			{
				gameData.items.Clear();
				gameData.equips.Clear();
				gameData.gold = 0;
			}
			CharacterConfig.loadFromLocal ();
			PetConfig.loadFromLocal ();
			AchieveConfig.loadFromLocal ();
			QuestConfig.loadFromLocal ();
			IsJson = false;
		}
	}

    private string GetDataPath()
    {
        
        return Application.persistentDataPath;
    }

}
