/// <summary>
/// In-run nae level table (level = row position, cumulative totals) from dat/TempNeConfig.xml.
/// </summary>
public static class TempNeConfig
{
	public static Schemas.TempNeConfig config;

	/// <summary>
	/// Reads dat/TempNeConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.TempNeConfig>("/dat/TempNeConfig.xml");
	}
}
