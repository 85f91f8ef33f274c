/// <summary>
/// Fixed nae level table (level = row position, cumulative totals) from dat/FixedNeConfig.xml.
/// </summary>
public static class FixedNeConfig
{
	public static Schemas.FixedNeConfig config;

	/// <summary>
	/// Reads dat/FixedNeConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.FixedNeConfig>("/dat/FixedNeConfig.xml");
	}
}
