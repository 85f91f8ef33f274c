using System.IO;
using System.Xml;
using System.Xml.Serialization;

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
		XmlDocument doc = Config.getLocalXmlDoc("/dat/TempNeConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
		XmlSerializer serializer = new XmlSerializer(typeof(Schemas.TempNeConfig));
		config = serializer.Deserialize(stream) as Schemas.TempNeConfig;
	}
}
