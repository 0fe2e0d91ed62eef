/*
 * Holds a machine's identity and version strings and maps them to and from the attributes of a
 * single XML element through IXmlSerializable. ReadXml copies each attribute into its property and
 * turns the two version attributes into Version objects, then steps past the element. WriteXml
 * emits only the attributes whose values are not null, so a missing value is written as an absent
 * attribute and reads back as null.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Identity and versions of a machine. Written into an offline configuration as the attributes
    /// of its SystemInformation element.
    /// </summary>
    public class SystemInformation : ISystemInformation, IXmlSerializable
    {
        /// <summary>
        /// A fresh instance with no values, for a configuration that has not been read yet.
        /// </summary>
        public static SystemInformation Undefined
        {
            // Each get builds a new object, so callers never share or change one common undefined
            // instance.
            get { return new SystemInformation(); }
        }

        public string Name { get; set; }

        public string ProductId { get; set; }

        public string SerialNumber { get; set; }

        public Version SoftwareVersion { get; set; }

        public string ProductVersion { get; set; }

        public Version ProtocolVersion { get; set; }

        public string Edition { get; set; }

        public string ChangeSet { get; set; }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // GetAttribute gives null for an absent attribute, so a missing attribute leaves its
            // property null.
            Name = reader.GetAttribute("name");
            ProductId = reader.GetAttribute("productId");
            SerialNumber = reader.GetAttribute("serialNumber");
            SoftwareVersion = ReadVersion(reader.GetAttribute("softwareVersion"));
            ProductVersion = reader.GetAttribute("productVersion");
            ProtocolVersion = ReadVersion(reader.GetAttribute("protocolVersion"));
            Edition = reader.GetAttribute("edition");
            ChangeSet = reader.GetAttribute("changeSet");

            // Moves past the element, so the reader stands on what follows it.
            reader.Skip();
            // Also passes any whitespace or comments after the element, so the caller's reader
            // lands on the next content node.
            reader.MoveToContent();
        }

        private static Version ReadVersion(string value)
        {
            // Null or empty gives null. Otherwise the text is parsed, e.g. "2.1.0" becomes 2.1.0.
            // A single number like "2", or non-numeric text, throws out of ReadXml.
            return string.IsNullOrEmpty(value) ? null : new Version(value);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteAttribute(writer, "name", Name);
            WriteAttribute(writer, "productId", ProductId);
            WriteAttribute(writer, "serialNumber", SerialNumber);
            // Version.ToString writes only the components that were set, so 2.1 reads back as 2.1.
            WriteAttribute(writer, "softwareVersion", SoftwareVersion != null ? SoftwareVersion.ToString() : null);
            WriteAttribute(writer, "productVersion", ProductVersion);
            WriteAttribute(writer, "protocolVersion", ProtocolVersion != null ? ProtocolVersion.ToString() : null);
            WriteAttribute(writer, "edition", Edition);
            WriteAttribute(writer, "changeSet", ChangeSet);
        }

        private static void WriteAttribute(XmlWriter writer, string name, string value)
        {
            // Null values are left out entirely, while an empty string is still written as an
            // empty attribute.
            if (value != null)
                writer.WriteAttributeString(name, value);
        }
    }
}
