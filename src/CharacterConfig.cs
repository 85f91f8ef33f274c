/// <summary>
/// Character rows from dat/CharacterConfig.xml. Each character lists one ability row per level from -1 (not
/// owned) up to its top level, so findAttrByAbility answers for every level a save can hold.
/// </summary>
public static class CharacterConfig
{
	public static Schemas.CharacterConfig config;

	/// <summary>
	/// Reads dat/CharacterConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.CharacterConfig>("/dat/CharacterConfig.xml");
	}

	public static Schemas.CharacterConfigCharacterAttr[] getAll()
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return config.CharacterAttr;
	}

	/// <summary>
	/// Null when no character has the id.
	/// </summary>
	public static Schemas.CharacterConfigCharacterAttr findAttrById(int id)
	{
		return System.Array.Find(getAll(), delegate(Schemas.CharacterConfigCharacterAttr obj) {
			return obj.id == id;
		});
	}

	/// <summary>
	/// The ability row of that character at that level (-1 included); null when either is missing.
	/// </summary>
	public static Schemas.CharacterConfigCharacterAttrAbility findAttrByAbility(int id, int level)
	{
		Schemas.CharacterConfigCharacterAttr attr = findAttrById(id);
		if (attr == null || attr.ability == null)
		{
			return null;
		}
		return System.Array.Find(attr.ability, delegate(Schemas.CharacterConfigCharacterAttrAbility obj) {
			return obj.level == level;
		});
	}
}
