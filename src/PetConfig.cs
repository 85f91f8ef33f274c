/// <summary>
/// Pet rows from dat/PetConfig.xml. Each pet lists one ability row per level from -1 (not owned) up
/// to its top level, so findAttrByAbility answers for every level a save can hold.
/// </summary>
public static class PetConfig
{
	public static Schemas.PetConfig config;

	/// <summary>
	/// Reads dat/PetConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.PetConfig>("/dat/PetConfig.xml");
	}

	public static Schemas.PetConfigPetAttr[] getAll()
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return config.PetAttr;
	}

	/// <summary>
	/// Null when no pet has the id.
	/// </summary>
	public static Schemas.PetConfigPetAttr findAttrById(int id)
	{
		return System.Array.Find(getAll(), delegate(Schemas.PetConfigPetAttr obj) {
			return obj.id == id;
		});
	}

	/// <summary>
	/// The ability row of that pet at that level (-1 included); null when either is missing.
	/// </summary>
	public static Schemas.PetConfigPetAttrAbility findAttrByAbility(int id, int level)
	{
		Schemas.PetConfigPetAttr attr = findAttrById(id);
		if (attr == null || attr.ability == null)
		{
			return null;
		}
		return System.Array.Find(attr.ability, delegate(Schemas.PetConfigPetAttrAbility obj) {
			return obj.level == level;
		});
	}
}
