using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Class for Scheduler execution events on sample level.
    /// </summary>
    [XmlRoot("ExecutionEventType", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class ExecutionEventData : IXmlSerializable
    {
        /// <summary>
        /// Gets the identifier of the client requesting the sample execution.
        /// </summary>
        public string ClientId { get; private set; }

        /// <summary>
        /// Gets the id of the sample.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        /// Gets the new state of the sample.
        /// </summary>
        public SampleState NewState { get; private set; }

        /// <summary>
        /// Gets the invalidation reason text if sample has been invalidated.
        /// </summary>
        public string InvalidReason { get; private set; }

        /// <summary>
        /// Gets timestamp of sample state change.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionEventData"/> class.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="sampleId">The id of the sample.</param>
        /// <param name="newState">The new state of the sample.</param>
        /// <param name="invalidReason">The reason for invalidation.</param>
        /// <param name="timestamp">The timestamp of the sample state change.</param>
        public ExecutionEventData(string clientId, string sampleId, SampleState newState, string invalidReason, DateTime timestamp)
        {
            // No values are checked; a null invalidReason is stored as given.
            ClientId = clientId;
            SampleId = sampleId;
            NewState = newState;
            InvalidReason = invalidReason;
            Timestamp = timestamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionEventData"/> class.
        /// </summary>
        /// <remarks>
        /// This is needed for xml deserialization.
        /// </remarks>
        internal ExecutionEventData()
        {
        }

        #region IXmlSerializable Members

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            return new XmlQualifiedName("ExecutionEventType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Read data from xml stream.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // read client id
            if (!reader.MoveToAttribute("clientId"))
            {
                throw new System.Xml.XmlException("missing attribute 'clientId'");
            }
            ClientId = reader.ReadContentAsString();

            // read sample id
            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new System.Xml.XmlException("missing attribute 'sampleId'");
            }
            SampleId = reader.ReadContentAsString();

            // read new sample state
            if (!reader.MoveToAttribute("newState"))
            {
                throw new System.Xml.XmlException("missing attribute 'newState'");
            }
            // Throws for a state name that is not a SampleState member; the text must match the
            // names ToString writes.
            NewState = (SampleState)Enum.Parse(typeof(SampleState), reader.ReadContentAsString());

            // read invalid reason
            if (!reader.MoveToAttribute("invalidReason"))
            {
                // The attribute is required even for states that carry no reason, so writers must
                // always emit it.
                throw new System.Xml.XmlException("missing attribute 'invalidReason'");
            }
            InvalidReason = reader.ReadContentAsString();

            // read timestamp
            if (!reader.MoveToAttribute("timestamp"))
            {
                throw new System.Xml.XmlException("missing attribute 'timestamp'");
            }
            // Parsed as an xsd:dateTime, the form WriteValue(DateTime) produces.
            Timestamp = reader.ReadContentAsDateTime();

            // Moves past the element so the caller sees the next node.
            reader.Read();
        }

        /// <summary>
        /// Write data to xml steam.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartAttribute("clientId");
            writer.WriteValue(ClientId);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("sampleId");
            writer.WriteValue(SampleId);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("newState");
            writer.WriteValue(NewState.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("invalidReason");
            // Written for every event, so ReadXml always finds the attribute it requires.
            writer.WriteValue(InvalidReason);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("timestamp");
            writer.WriteValue(Timestamp);
            writer.WriteEndAttribute();
        }

        #endregion IXmlSerializable Members
    }
}
