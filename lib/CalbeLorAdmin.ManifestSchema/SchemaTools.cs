/*
 * Converts a Manifest to and from XML with XmlSerializer. Writing indents the output, and reading
 * takes the XML straight from the stream.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    public static partial class SchemaTools
    {
        /// <summary>How a manifest's CreationDate is written (sortable, culture-free).</summary>
        public const string ValidDateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

        public static void SerializeManifest(Manifest manifest, Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Disposing the writer flushes it into stream. XmlWriter.Create leaves the stream open
            // by default, so the caller still owns it.
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                new XmlSerializer(typeof(Manifest)).Serialize(writer, manifest);
            }
        }

        public static Manifest DeserializeManifest(Stream stream)
        {
            // Throws InvalidOperationException when the XML does not fit the Manifest type.
            return (Manifest)new XmlSerializer(typeof(Manifest)).Deserialize(stream);
        }
    }
}
