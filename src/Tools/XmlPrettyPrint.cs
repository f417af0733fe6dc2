using System;
using System.IO;
using System.Xml;

namespace Fresher.TinySiteWatcherSE.Tools
{
  public class XmlPrettyPrint
  {
    public static String FormatXml(String xml)
    {
      // Stays empty when the input is not well-formed XML.
      var result = String.Empty;

      using (var mStream = new MemoryStream())
      {
        var writer = new XmlTextWriter(mStream, System.Text.Encoding.Unicode);
        var document = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities.
        document.XmlResolver = null;

        try
        {
          //Load the XmlDocument with the XML.
          document.LoadXml(xml);

          writer.Formatting = Formatting.Indented;

          //Write the XML into a formatting XmlTextWriter
          document.WriteContentTo(writer);
          writer.Flush();
          mStream.Flush();

          //Have to rewind the MemoryStream in order to read its contents.
          mStream.Position = 0;

          //Read MemoryStream contents into a StreamReader.
          var sReader = new StreamReader(mStream);

          //Extract the text from the StreamReader.
          result = sReader.ReadToEnd();
        }
        catch (XmlException)
        {
        }

        writer.Close();
        mStream.Close();
      }

      return result;
    }
  }
}
