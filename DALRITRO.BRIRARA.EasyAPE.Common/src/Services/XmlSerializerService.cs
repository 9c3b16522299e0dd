/*
 * Writes an object to an XML file and reads it back, using XmlSerializer for the type given as T.
 * Serialize creates or overwrites the file and writes indented output. Deserialize rejects
 * documents that contain a DTD and resolves no external resources.
 */
using System.Xml;
using System.Xml.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Services;

public class XmlSerializerService : IXmlSerializerService
{
    public void Serialize<T>(T type, string path)
    {
        var settings = new XmlWriterSettings { Indent = true };
        using (var xmlWriter = XmlWriter.Create(path, settings))
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            xmlSerializer.Serialize(xmlWriter, type);
        }
    }

    public T Deserialize<T>(string path)
    {
        using (var xmlReader = new XmlTextReader(path))
        {
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlReader.XmlResolver = null;
            var xmlSerializer = new XmlSerializer(typeof(T));
            return (T)xmlSerializer.Deserialize(xmlReader);
        }
    }
}
