/// <summary>
/// Shop goods (stars, diamonds, auto items) from dat/MallConfig.xml.
/// </summary>
public static class MallConfig
{
	public static Schemas.MallConfig config;

	/// <summary>
	/// Reads dat/MallConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.MallConfig>("/dat/MallConfig.xml");
	}
}
