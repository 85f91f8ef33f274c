using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Shared helpers for the local xml configs under Resources/dat, and the global sound switch.
/// </summary>
public static class Config
{
	/// <summary>
	/// Sound effects play only while this is true.
	/// </summary>
	public static bool sound = true;

	/// <summary>
	/// Loads a config shipped in Resources. Callers pass the file path, e.g. "/dat/ResourceVersion.xml";
	/// the leading "/" and the ".xml" extension are dropped because Resources.Load takes the path
	/// without them. Returns null (and logs) when there is no such file.
	/// </summary>
	public static XmlDocument getLocalXmlDoc(string path)
	{
		string resPath = path.TrimStart('/');
		if (resPath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
		{
			resPath = resPath.Substring(0, resPath.Length - ".xml".Length);
		}

		UnityEngine.TextAsset asset = UnityEngine.Resources.Load(resPath) as UnityEngine.TextAsset;
		if (asset == null)
		{
			UnityEngine.Debug.LogError("config not found: " + path);
			return null;
		}

		string text = asset.text;
		// A byte order mark left in the text would make LoadXml fail.
		if (text.Length > 0 && text[0] == '\uFEFF')
		{
			text = text.Substring(1);
		}

		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		return doc;
	}

	/// <summary>
	/// Reads a config shipped in Resources (see getLocalXmlDoc) into its xsd class.
	/// </summary>
	public static T loadLocalXml<T>(string path) where T : class
	{
		XmlDocument doc = getLocalXmlDoc(path);
		MemoryStream stream = new MemoryStream(StringToUTF8ByteArray(ConvertXmlToString(doc)));
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		return serializer.Deserialize(stream) as T;
	}

	public static byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetBytes(pXmlString);
	}

	/// <summary>
	/// The document as text, declaration included, so the bytes of StringToUTF8ByteArray match the
	/// utf-8 encoding the config files declare.
	/// </summary>
	public static string ConvertXmlToString(XmlDocument xmlDoc)
	{
		return xmlDoc.OuterXml;
	}
}
