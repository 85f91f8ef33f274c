/*
 * One pet's state: its id, level and isLock flag, plus the config records that the id and the
 * level select.
 */
using Schemas;
using LitJson;
public class PetXmlConfigData {

	/// <summary>
	/// 是否解锁（安江锁的类型 和逻辑在那边处理）
	/// </summary>
	public bool isLock;

    // 宠物ID
    private int _id=0;

    // 宠物属性
    public PetConfigPetAttr petConfigData;

    // 宠物能力属性
    public PetConfigPetAttrAbility petConfigData_Ability;
    public PetConfigPetAttrAbility petConfigData_Ability_next;

    // 当前宠物的静级
    private int _level = -1;

    public void initData (JsonData ob)
    {
		// level is read last, since its setter needs petConfigData from the id and can set isLock
		// back to true.
		isLock = (bool)ob["isLock"];
        id = (int)ob ["id"];
        level = (int)ob ["level"];
    }

    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
            petConfigData = PetConfig.findAttrById(_id);
        }
    }

    public int level
    {
        get
        {
            return _level;
        }
		set {
			_level = value;
			if( _level!=-1) {
				isLock = true;
			}
			petConfigData_Ability = PetConfig.findAttrByAbility (petConfigData.id, _level);
			// There is no next ability once level+1 reaches the last index of the ability array:
			// with 5 entries, level 3 gets null and level 2 looks up level 3.
			if(_level+1>=petConfigData.ability.Length-1) {
				petConfigData_Ability_next = null;
			} else {
				petConfigData_Ability_next = PetConfig.findAttrByAbility (petConfigData.id, _level+1);
			}
		}
    }

}
