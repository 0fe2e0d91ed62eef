using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Class to hold state information of a sample.
    /// </summary>
    [XmlRoot(ElementName = "SampleState", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class SampleStateInfo : IXmlSerializable, IEquatable<SampleStateInfo>
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleStateInfo"/> class.
        /// </summary>
        public SampleStateInfo()
        {
            // A new instance starts in Submitted; Empty and FromXml both begin from this state.
            ClientId = string.Empty;
            SampleId = string.Empty;
            State = SampleState.Submitted;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleStateInfo"/> class.
        /// </summary>
        /// <param name="clientId">The client id</param>
        /// <param name="sampleId">The sample id</param>
        /// <param name="sampleState">State of the sample</param>
        public SampleStateInfo(string clientId, string sampleId, SampleState sampleState)
        {
            // Only the public constructor rejects null ids; the internal setters and ReadXml do
            // not check.
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (sampleId == null)
            {
                throw new ArgumentNullException("sampleId");
            }

            ClientId = clientId;
            SampleId = sampleId;
            State = sampleState;
        }

        /// <summary>
        /// Returns a <see cref="SampleStateInfo"/> instance that represents no sample state
        /// </summary>
        public static SampleStateInfo Empty
        {
            get
            {
                return new SampleStateInfo();
            }
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Gets the sample id
        /// </summary>
        public string SampleId { get; internal set; }

        /// <summary>
        /// Gets the client id
        /// </summary>
        public string ClientId { get; internal set; }

        /// <summary>
        /// Gets the state of the sample in this state
        /// </summary>
        public SampleState State { get; internal set; }

        /// <summary>
        /// Gets the upper bound of the sample state start time.
        /// </summary>
        public DateTime StartTime { get; internal set; }

        /// <summary>
        /// Gets the lower bound of the sample state end time
        /// </summary>
        public DateTime EndTime { get; internal set; }

        #endregion properties

        #region IEquatable

        /// <summary>
        /// Throws NullReferenceException when other is null. GetHashCode is not overridden, so this
        /// equality must not be relied on in hash-based collections.
        /// </summary>
        public bool Equals(SampleStateInfo other)
        {
            return SampleId == other.SampleId &&
                ClientId == other.ClientId &&
                State == other.State &&
                StartTime == other.StartTime &&
                EndTime == other.EndTime;
        }

        #endregion IEquatable

        #region IXmlSerializable Members

        public void ReadXml(global::System.Xml.XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // read sample id
            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new System.Xml.XmlException("missing attribute 'sampleId'");
            }

            SampleId = reader.ReadContentAsString();

            // read client id
            if (!reader.MoveToAttribute("clientId"))
            {
                throw new System.Xml.XmlException("missing attribute 'clientId'");
            }

            this.ClientId = reader.ReadContentAsString();

            // read state
            if (!reader.MoveToAttribute("state"))
            {
                throw new System.Xml.XmlException("missing attribute 'state'");
            }

            State = (SampleState)Enum.Parse(typeof(SampleState), reader.ReadContentAsString());
            
            // read start time
            if (reader.MoveToAttribute("startTime"))
            {
                StartTime = reader.ReadContentAsDateTime();
            }

            // read end time
            if (reader.MoveToAttribute("endTime"))
            {
                EndTime = reader.ReadContentAsDateTime();
            }
            
            // Moves past the element so the caller sees the next node.
            reader.Read();
        }

        public void WriteXml(global::System.Xml.XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write sample id
            writer.WriteStartAttribute("sampleId");
            writer.WriteValue(SampleId);
            writer.WriteEndAttribute();

            // write client id
            writer.WriteStartAttribute("clientId");
            writer.WriteValue(ClientId);
            writer.WriteEndAttribute();

            // write state
            writer.WriteStartAttribute("state");
            writer.WriteValue(State.ToString());
            writer.WriteEndAttribute();

            // write start time
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();

            // write end time
            writer.WriteStartAttribute("endTime");
            writer.WriteValue(EndTime);
            writer.WriteEndAttribute();
        }

        public static SampleStateInfo FromXml(System.Xml.XmlReader reader)
        {
            SampleStateInfo result = new SampleStateInfo();
            result.ReadXml(reader);
            return result;
        }

        public static System.Xml.XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            return new System.Xml.XmlQualifiedName("SampleStateInfoDataType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        #endregion IXmlSerializable Members
    }
}
