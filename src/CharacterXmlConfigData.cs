/*
 * Holds one character's saved state: setting id loads its config record, and setting level turns
 * isLock on for any level other than -1 and reloads the current and next ability entries.
 */
using Schemas;
using LitJson;

public class CharacterXmlConfigData
{
	public bool isLock=false;
	private int _id=0;
	private int _level=-1;
	

	public Schemas.CharacterConfigCharacterAttr characterConfigData;
	public Schemas.CharacterConfigCharacterAttrAbility characterConfigData_Ability;
	public Schemas.CharacterConfigCharacterAttrAbility characterConfigData_Ability_next;
	
	public void initData(JsonData ob)
	{
		isLock = (bool)ob["isLock"];
		id = (int)ob["id"];

		level = (int)ob ["level"];
	}
	public int id{
		get{
			return _id;
		}
		set{
			_id = value;
			characterConfigData = CharacterConfig.findAttrById (_id);
		}
	}
	public int level{
		get{
			return _level;
		}
		set{

			_level = value;
			if(_level!=-1)
			{
				isLock = true;
			}
			characterConfigData_Ability = CharacterConfig.findAttrByAbility(characterConfigData.id,_level);
			// Example: with six ability entries, level 4 gives 5 >= 5, so there is no next entry,
			// while level 3 looks up level 4.
			if (_level+1 >= characterConfigData.ability.Length-1)
			{
				characterConfigData_Ability_next = null;
			}else{
				characterConfigData_Ability_next = CharacterConfig.findAttrByAbility(characterConfigData.id,_level+1);
			}
		}
	}

}
