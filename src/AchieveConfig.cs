/// <summary>
/// Achievement rows from dat/AchieveConfig.xml; ids equal row positions (AchieveManager uses the index as id).
/// </summary>
public static class AchieveConfig
{
	public static Schemas.AchieveConfig config;

	/// <summary>
	/// Reads dat/AchieveConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.AchieveConfig>("/dat/AchieveConfig.xml");
	}

	public static Schemas.AchieveConfigAchieveAttr[] getAll()
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return config.AchieveAttr;
	}

	/// <summary>
	/// Null when no row has the id.
	/// </summary>
	public static Schemas.AchieveConfigAchieveAttr findAttrById(int id)
	{
		return System.Array.Find(getAll(), delegate(Schemas.AchieveConfigAchieveAttr obj) {
			return obj.id == id;
		});
	}
}
