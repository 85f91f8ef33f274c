using System.IO;
using System.Xml;
using System.Xml.Serialization;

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
		XmlDocument doc = Config.getLocalXmlDoc("/dat/FixedNeConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
		XmlSerializer serializer = new XmlSerializer(typeof(Schemas.FixedNeConfig));
		config = serializer.Deserialize(stream) as Schemas.FixedNeConfig;
	}
}
