/// <summary>
/// Item rows (ids 0..10) from dat/ItemConfig.xml.
/// </summary>
public static class ItemConfig
{
	public static Schemas.ItemConfig config;

	/// <summary>
	/// Reads dat/ItemConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.ItemConfig>("/dat/ItemConfig.xml");
	}
}
