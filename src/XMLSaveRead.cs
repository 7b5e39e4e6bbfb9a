/*
 * Turns an object into XML text with an XmlSerializer for its runtime type, and parses such text
 * back into a requested type T.
 */
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Turns saved data into an XML string and back.
/// </summary>
public class XMLSaveRead
{
	public static string SerializeObject(object obj)
	{
		// Serializing by the runtime type writes the real class's members; a null obj throws here.
		XmlSerializer serializer = new XmlSerializer(obj.GetType());
		using (StringWriter writer = new StringWriter())
		{
			serializer.Serialize(writer, obj);
			return writer.ToString();
		}
	}

	public static T DeserealizeObject<T>(string xml)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader(xml))
		{
			return (T)serializer.Deserialize(reader);
		}
	}
}
