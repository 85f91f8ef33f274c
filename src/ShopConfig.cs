/// <summary>
/// Rows of the old shop grid from dat/ShopConfig.xml; row 0 also gives each tab's item count.
/// </summary>
public static class ShopConfig
{
	public static Schemas.ShopConfig config;

	/// <summary>
	/// Reads dat/ShopConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.ShopConfig>("/dat/ShopConfig.xml");
	}

	/// <summary>
	/// Null when no row has the id.
	/// </summary>
	public static Schemas.ShopConfigProps findAttrById(int id)
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return System.Array.Find(config.Props, delegate(Schemas.ShopConfigProps obj) {
			return obj.id == id;
		});
	}
}
