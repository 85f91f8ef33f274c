using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Writes and reads the save file as plain xml text.
/// </summary>
public class XmlSaver
{
	public string SerializeObject(object pObject, Type ty)
	{
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(ty);
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
		xs.Serialize(xmlTextWriter, pObject);
		xmlTextWriter.Flush();
		string xmlizedString = new UTF8Encoding(false).GetString(memoryStream.ToArray());
		xmlTextWriter.Close();
		return xmlizedString;
	}

	public object DeserializeObject(string pXmlizedString, Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		using (StringReader reader = new StringReader(pXmlizedString))
		{
			return xs.Deserialize(reader);
		}
	}

	/// <summary>
	/// Creates the file, or overwrites it, with the given text; a missing folder is created first.
	/// </summary>
	public void CreateXML(string fileName, string thisData)
	{
		string folder = Path.GetDirectoryName(fileName);
		if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
		{
			Directory.CreateDirectory(folder);
		}
		File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
	}

	public string LoadXML(string fileName)
	{
		return File.ReadAllText(fileName, Encoding.UTF8);
	}

	public bool hasFile(string fileName)
	{
		return File.Exists(fileName);
	}
}
