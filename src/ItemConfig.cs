using System.IO;
using System.Xml;
using System.Xml.Serialization;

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
		XmlDocument doc = Config.getLocalXmlDoc("/dat/ItemConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
		XmlSerializer serializer = new XmlSerializer(typeof(Schemas.ItemConfig));
		config = serializer.Deserialize(stream) as Schemas.ItemConfig;
	}
}
