/*
 * Carries a client id, a sample id and a delta execution log as a single XML element. The two ids
 * are attributes and the log is the element's text content. ReadXml expects exactly the layout
 * that WriteXml produces.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Contains the sample execution information
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "SampleExecutionInformationType", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    public class SampleExecutionInformation : IXmlSerializable
    {
        /// <summary>
        /// Gets the client id.
        /// </summary>
        public string ClientId { get; private set; }

        /// <summary>
        /// Gets the sample id.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        /// Gets the delta execution log.
        /// </summary>
        public string DeltaExecutionLog { get; private set; }

        #region Constructor

        public SampleExecutionInformation(string clientId, string sampleId, string deltaExecutionLog)
        {
            ClientId = clientId;
            SampleId = sampleId;
            DeltaExecutionLog = deltaExecutionLog;
        }

        /// <summary>
        /// For XML serialization only
        /// </summary>
        internal SampleExecutionInformation()
        {
            // Empty strings instead of null, so an instance that ReadXml has not yet filled still
            // returns non-null values.
            ClientId = string.Empty;
            SampleId = string.Empty;
            DeltaExecutionLog = string.Empty;
        }

        #endregion Constructor

        #region IXmlSerializable Members

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespaceUri).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("SampleExecutionInformationType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // The reader is not checked for null, and a missing attribute throws an XmlException.
            if (!reader.MoveToAttribute("clientId"))
            {
                throw new System.Xml.XmlException("missing clientId attribute");
            }
            ClientId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new System.Xml.XmlException("missing sampleId attribute");
            }
            SampleId = reader.ReadContentAsString();

            // Returns from the sampleId attribute to the owning element, so
            // ReadElementContentAsString reads the text and steps past the end tag; for example,
            // an element with the text "log" gives DeltaExecutionLog "log".
            reader.MoveToContent();
            
            DeltaExecutionLog = reader.ReadElementContentAsString();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("clientId", ClientId);
            writer.WriteAttributeString("sampleId", SampleId);
            // The log goes out as element text after the attributes, matching where ReadXml looks
            // for it; the writer escapes XML special characters.
            writer.WriteValue(DeltaExecutionLog);
        }

        #endregion IXmlSerializable Members
    }
}
