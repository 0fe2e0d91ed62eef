/*
 * Holds the start and end times of a sequence and the states of its current and next sample, and
 * round-trips them through XML. WriteXml writes both times as attributes and always writes
 * CurrentSample and NextSample child elements, leaving one empty when its sample is null. ReadXml
 * reads the times and rebuilds a sample only from a child element that has attributes. It then
 * skips ahead to its own closing tag and consumes it. Equality compares the times by value but the
 * samples by reference.
 */
namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base;

    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "SequenceStatus", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class SequenceStatus : IXmlSerializable, IEquatable<SequenceStatus>
    {
        #region Constructors
        /// <summary>
        /// Times start at DateTime.MinValue and samples at null. The setters are internal, so
        /// outside the assembly these values change only through ReadXml.
        /// </summary>
        internal SequenceStatus()
        {
            this.StartTime = DateTime.MinValue;
            this.EndTime = DateTime.MinValue;
            this.CurrentSample = null;
            this.NextSample = null;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Creates a new instance on each access, so changes to one result never show in another.
        /// Two Empty results are equal, since their times match and both samples are null.
        /// </summary>
        public static SequenceStatus Empty
        {
            get
            {
                return new SequenceStatus();
            }
        }
        public DateTime StartTime
        {
            get;
            internal set;
        }

        public DateTime EndTime
        {
            get;
            internal set;
        }

        public SampleStateInfo CurrentSample
        {
            get;
            internal set;
        }

        public SampleStateInfo NextSample
        {
            get;
            internal set;
        }
        #endregion

        #region public methods
        /// <summary>
        /// The casts to object force reference comparison even if SampleStateInfo defines its own
        /// ==. Two statuses holding separate but identical sample objects are therefore not equal.
        /// </summary>
        public bool Equals(SequenceStatus other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            return this.StartTime == other.StartTime && this.EndTime == other.EndTime && ((object)this.CurrentSample == (object)other.CurrentSample) && ((object)this.NextSample == (object)other.NextSample);
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Read attributes
            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }

            // Both times are required. ReadContentAsDateTime parses the xsd:dateTime text that
            // WriteValue(DateTime) in WriteXml produces.
            this.StartTime = reader.ReadContentAsDateTime();

            if (!reader.MoveToAttribute("endTime"))
            {
                throw new XmlException("missing attribute 'endTime'");
            }

            this.EndTime = reader.ReadContentAsDateTime();

            // Read child elements
            if (reader.IsEmptyElement)
            {
                throw new XmlException("empty 'SequenceStatus' element");
            }

            reader.MoveToElement();
            // Depth of the SequenceStatus element itself, used below to recognise its own closing
            // tag.
            int depth = reader.Depth;

            // A CurrentSample element without attributes leaves the property null, which mirrors
            // how WriteXml writes a null sample.
            if (reader.ReadToDescendant("CurrentSample") && reader.HasAttributes)
            {
                // ReadSubtree limits the sample parser to the CurrentSample element. Disposing the
                // subtree reader leaves the outer reader at the end of that element, so the
                // sibling search below starts from there.
                using (XmlReader subtree = reader.ReadSubtree())
                {
                    subtree.Read();
                    this.CurrentSample = SampleStateInfo.FromXml(subtree);
                }
            }

            if (reader.ReadToNextSibling("NextSample") && reader.HasAttributes)
            {
                using (XmlReader subtree = reader.ReadSubtree())
                {
                    subtree.Read();
                    this.NextSample = SampleStateInfo.FromXml(subtree);
                }
            }

            // Skips whatever remains, such as unknown children, until the end tag at the recorded
            // depth. ReadEndElement then consumes that tag, so the caller continues after this
            // element.
            while (!(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth) && reader.Read())
            {
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("endTime");
            writer.WriteValue(this.EndTime);
            writer.WriteEndAttribute();

            // Both child elements are always written, and a null sample gives an element without
            // attributes, which ReadXml reads back as null. A non-null sample round-trips only if
            // its WriteXml emits attributes on this element, because ReadXml checks HasAttributes.
            writer.WriteStartElement("CurrentSample");
            if (this.CurrentSample != null)
            {
                this.CurrentSample.WriteXml(writer);
            }

            writer.WriteEndElement();

            writer.WriteStartElement("NextSample");

            if (this.NextSample != null)
            {
                this.NextSample.WriteXml(writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Registers the API schema, and the base schema only when none for its namespace is
        /// present. The returned schema type name, SequenceStatusDataType, differs from the root
        /// element name SequenceStatus given in XmlRoot.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("SequenceStatusDataType", Base.XmlSerialization.PalPlusApiNamespace);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
