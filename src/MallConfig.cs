using System.IO;
using System.Xml;
using System.Xml.Serialization;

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
		XmlDocument doc = Config.getLocalXmlDoc("/dat/MallConfig.xml");
		MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
		XmlSerializer serializer = new XmlSerializer(typeof(Schemas.MallConfig));
		config = serializer.Deserialize(stream) as Schemas.MallConfig;
	}
}
