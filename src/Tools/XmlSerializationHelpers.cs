/*
 * Converts any type to and from an XML string with XmlSerializer, building a new serializer on
 * every call. Serialized text comes from a StringBuilder, so its declaration names UTF-16.
 */
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace Fresher.TinySiteWatcherSE.Tools
{
	public static class XmlSerializationHelpers
	{
		public static string SerializeToXml<T>(T instance)
		{
		  var sb = new StringBuilder();
		  using (XmlWriter xw = XmlWriter.Create(sb))
		  {
		    using (XmlDictionaryWriter xdw = XmlDictionaryWriter.CreateDictionaryWriter(xw))
		    {
		      var x = new XmlSerializer(typeof (T));
		      x.Serialize(xdw, instance);
		    }
		  }
		  // Read only after both writers are disposed, which flushes their buffered output into
		  // sb.
		  return sb.ToString();
		}

		public static T DeserializeFromXml<T>(string xml)
		{
		   T asT;

		   using (var sr = new StringReader(xml))
		   {
		     using (XmlReader xr = XmlReader.Create(sr))
		     {
		       using (XmlDictionaryReader xdr = XmlDictionaryReader.CreateDictionaryReader(xr))
		       {
		         var x = new XmlSerializer(typeof(T));
		       
						 asT = (T)x.Deserialize(xdr);
		       }
		     }
		   }

		   return asT;
		}
	}
}
