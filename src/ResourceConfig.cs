/*
 * Holds four resource lists read from local XML files (general, player, effect and group) and
 * looks up their entries by url without regard to case. fromXml turns a parsed XmlDocument into a
 * resourceVersion object and records the schema attribute in xsd, which serialize later writes
 * back out. findResource searches the general, player and effect lists in that order;
 * findGroupResource searches only the group list, loading it on first use. The first three lists
 * must be loaded through loadFromLocal before findResource is called.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class ResourceConfig {	
	
	public static Schemas.resourceVersion config;
	public static Schemas.resourceVersion playerConfig;
	public static Schemas.resourceVersion effectConfig;
	public static Schemas.resourceVersion grpConfig;
	
	/// <summary>
	/// Schema location taken from the last document fromXml parsed; it is shared by all four lists.
	/// </summary>
	public static String xsd = string.Empty;
	
	/// <summary>
	/// Each flag picks one list to reload; a list whose flag is false keeps its current value.
	/// </summary>
	public static void loadFromLocal(bool resource = true, bool player = true, bool effect = true, bool group = true)
	{
        if (resource)
        {
            XmlDocument doc = Config.getLocalXmlDoc("/dat/ResourceVersion.xml");
            config = ResourceConfig.fromXml(doc);
        }
        if (player)
        {
            XmlDocument doc2 = Config.getLocalXmlDoc("/dat/PlayerResourceVersion.xml");
            playerConfig = ResourceConfig.fromXml(doc2);
        }
        if (effect)
        {
            XmlDocument doc3 = Config.getLocalXmlDoc("/dat/EffectResourceVersion.xml");
            effectConfig = ResourceConfig.fromXml(doc3);
        }
        if (group)
        {
            XmlDocument doc4 = Config.getLocalXmlDoc("/dat/GroupResourceVersion.xml");
            grpConfig = ResourceConfig.fromXml(doc4);
        }
	}
	
	public static void loadFromRemote()
	{

	}
	
	public static Schemas.resourceVersion fromXml(XmlDocument doc)
	{	  
		  // The document is turned back into text and then into UTF-8 bytes so that XmlSerializer
		  // can read it from a stream.
		  MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));		  
		  XmlSerializer serializer = new XmlSerializer(typeof(Schemas.resourceVersion));
          // The root element must be named resourceVersion. noNamespaceSchemaLocation takes
          // precedence over xmlns:xsd, and with neither present xsd keeps its previous value.
          if (doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xsi:noNamespaceSchemaLocation") != null)
          {
              xsd = doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xsi:noNamespaceSchemaLocation").Value;
          }
          else if (doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xmlns:xsd") != null)
          {
              xsd = doc.SelectSingleNode("resourceVersion").Attributes.GetNamedItem("xmlns:xsd").Value;
          }
		 
		  return serializer.Deserialize(stream) as Schemas.resourceVersion;					  
	}
	
	public static void serialize(Schemas.resourceVersion config, string filename)
	{
		Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
		// UTF8Encoding(false) writes no byte-order mark, and FileMode.Create overwrites an
		// existing file.
		System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);
		XmlWriterSettings xws = new XmlWriterSettings();
		xws.Indent = true;
		xws.Encoding = encoding;
		XmlWriter xw = XmlWriter.Create(stream, xws);

		XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
		// The "xsd" prefix is bound to the value read by fromXml; with none read it is not written.
		if (xsd != string.Empty) ns.Add("xsd", xsd);
		ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");

		XmlSerializer serial = new XmlSerializer(typeof(Schemas.resourceVersion));
		serial.Serialize(xw, config, ns);

		// The writer is closed first, so what it still buffers reaches the file before it closes.
		xw.Close();		
		stream.Close();
		
	}
	
	public static Schemas.resourceVersionFilter findResource(string url)
	{
		// Array.Find returns the first match in file order, or null.
		Schemas.resourceVersionFilter filter = System.Array.Find(config.filter, delegate(Schemas.resourceVersionFilter obj) {

            return obj.url.ToLower() == url.ToLower();
		});
		
		if (filter != null)
		{
			return filter;
		}
		
		// The general list wins over the player and effect lists when more than one holds the url,
		// and the result is null when none does.
		filter = findPlayerResource(url);
		if (filter != null)
		{
			return filter;
		}
		
		filter = findEffectResource(url);
		if (filter != null)
		{
			return filter;
		}
		
		
		return filter;
	}
	
	public static Schemas.resourceVersionFilter findPlayerResource(string url)
	{
		Schemas.resourceVersionFilter filter = System.Array.Find(playerConfig.filter, delegate(Schemas.resourceVersionFilter obj) {
			
            return obj.url.ToLower() == url.ToLower();
		});
		
		return filter;	
		
	}
	
	public static Schemas.resourceVersionFilter findEffectResource(string url)
	{
		Schemas.resourceVersionFilter filter = System.Array.Find(effectConfig.filter, delegate(Schemas.resourceVersionFilter obj) {
			
            return obj.url.ToLower() == url.ToLower();
		});
		
		return filter;	
		
	}	
	
	/// <summary>
	/// A call on an unloaded list loads it first, then searches it.
	/// </summary>
	public static Schemas.resourceVersionFilter findGroupResource(string url)
	{
		if (grpConfig == null) {
			loadFromLocal(false, false, false, true);
		}
		
		Schemas.resourceVersionFilter filter = System.Array.Find(grpConfig.filter, delegate(Schemas.resourceVersionFilter obj) {
			
            return obj.url.ToLower() == url.ToLower();
		});
		
		return filter;			
	}
		
}
