/*
 * Turns an object into XML text with an XmlSerializer built for the static type T and back again,
 * and reads or writes whole text files as UTF-8, so a value can be saved with Serialize then
 * SaveToFile and restored with ReadFromFile then Deserialize.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace CalbeLorAdmin.Util
{
    /// <summary>Objects as XML text, and text files.</summary>
    public static class SerializationHelper
    {
        public static string Serialize<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static string ReadFromFile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static void SaveToFile(string path, string text)
        {
            File.WriteAllText(path, text, Encoding.UTF8);
        }
    }
}
