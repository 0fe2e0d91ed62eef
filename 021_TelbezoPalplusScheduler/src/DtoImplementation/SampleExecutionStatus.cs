/*
 * Captures whether a sample is running, when its execution started, which action block ids are
 * jittering, and the states of the samples. It round-trips this through XML as isRunning and
 * executionStartTime attributes, followed by a JitteringActionBlocks element with Id children and
 * a SampleStates element with SampleStateInfo children. Empty returns a new instance that is not
 * running, has empty lists and has DateTime.MinValue as its start. ReadXml replaces a list only
 * when it finds the matching element, so in other cases the constructor defaults stay in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Class to hold current execution status of a sample.
    /// </summary>
    [XmlRoot(ElementName = "SampleExecutionStatus", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class SampleExecutionStatus : IXmlSerializable
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleExecutionStatus"/> class which represents no execution status.
        /// </summary>
        internal SampleExecutionStatus()
        {
            // These defaults are also what ReadXml leaves in place when the XML has no jittering
            // or state elements.
            IsRunning = false;
            JitteringActionBlocks = new List<int>();
            ExecutionStartTime = DateTime.MinValue;
            SampleStates = new List<SampleStateInfo>();
        }

        /// <summary>
        /// Returns a <see cref="SampleExecutionStatus"/> instance that represents no sample execution
        /// </summary>
        public static SampleExecutionStatus Empty
        {
            get
            {
                // A new instance on each access, so no two callers share one object through this
                // property.
                return new SampleExecutionStatus();
            }
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Gets a value indicating whether the Scheduler is currently executing a sample or not.
        /// </summary>
        public bool IsRunning { get; internal set; }

        /// <summary>
        /// Gets a list of sample states information of the sample currently executing. <see cref="SampleStateInfo"/>
        /// </summary>
        public IEnumerable<SampleStateInfo> SampleStates { get; internal set; }

        /// <summary>
        /// Gets a list of action block ids which are jittering.
        /// </summary>
        public IEnumerable<int> JitteringActionBlocks  { get; internal set; }

        /// <summary>
        /// Gets the sample execution start time.
        /// </summary>
        public DateTime ExecutionStartTime  { get; internal set; }

        #endregion properties

        #region IXmlSerializable Members

        public static System.Xml.XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespaceUri).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new System.Xml.XmlQualifiedName("SampleExecutionStatusDataType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // read IsRunning
            if (!reader.MoveToAttribute("isRunning"))
            {
                throw new System.Xml.XmlException("missing attribute 'isRunning'");
            }

            IsRunning = reader.ReadContentAsBoolean();

            // read execution start time
            if (!reader.MoveToAttribute("executionStartTime"))
            {
                throw new System.Xml.XmlException("missing attribute 'executionStartTime'");
            }

            ExecutionStartTime = reader.ReadContentAsDateTime();

            // read jittering action blocks
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement();
                // Records the depth of the record element so the loop after parsing can skip any
                // children that were not read.
                int depth = reader.Depth;
                // SampleStates is looked for only as a sibling after JitteringActionBlocks, so
                // without JitteringActionBlocks the sample states are not read even if they are
                // present.
                bool hasJitteringActionBlocks = reader.ReadToDescendant("JitteringActionBlocks");
                if (hasJitteringActionBlocks)
                {
                    // An empty JitteringActionBlocks element leaves the default empty list.
                    if (!reader.IsEmptyElement)
                    {
                        var actionBlocks = new List<int>();
                        reader.Read();
                        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
                            // Reads one Id element's integer and moves past its end tag;
                            // MoveToContent then skips whitespace so the loop sees either the next
                            // Id or the closing tag; for example, Id elements 3 and 7 give [3, 7].
                            int actionBlock = reader.ReadElementContentAsInt();
                            actionBlocks.Add(actionBlock);
                            reader.MoveToContent();
                        }

                        JitteringActionBlocks = actionBlocks;
                    }
                }

                // read sample states
                if (hasJitteringActionBlocks && reader.ReadToNextSibling("SampleStates"))
                {
                    // Even an empty SampleStates element replaces the list with a new empty one.
                    var sampleStates = new List<SampleStateInfo>();
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read(); // positions depending on type
                        // The loop advances only because SampleStateInfo.FromXml ends its ReadXml
                        // with a Read; a parser that did not move the reader would keep this loop
                        // on the same node.
                        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
                            SampleStateInfo sampleState = SampleStateInfo.FromXml(reader);
                            sampleStates.Add(sampleState);
                        }
                    }

                    SampleStates = sampleStates;
                }

                // Reads forward until the reader is back at the record's depth, that is on its end
                // tag, so unread or unknown children are passed over.
                while (reader.Depth > depth && reader.Read())
                {
                }
            }

            // Moves past the record's end tag, or past the self-closing record, so the caller
            // continues with the next node.
            reader.Read();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write IsRunning
            writer.WriteStartAttribute("isRunning");
            writer.WriteValue(IsRunning);
            writer.WriteEndAttribute();

            // write execution start time
            writer.WriteStartAttribute("executionStartTime");
            // The DateTime written here is what ReadContentAsDateTime parses back when the record
            // is read.
            writer.WriteValue(ExecutionStartTime);
            writer.WriteEndAttribute();

            // write jittering action blocks
            writer.WriteStartElement("JitteringActionBlocks");
            // A null list still produces the element, now empty; it is always written, which
            // ReadXml needs to find before it looks for SampleStates.
            if (JitteringActionBlocks != null)
            {
                foreach (int jitteringActionBlock in JitteringActionBlocks)
                {
                    writer.WriteStartElement("Id");
                    writer.WriteValue(jitteringActionBlock);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

            // write sample states
            writer.WriteStartElement("SampleStates");
            // As with the ids, null gives an empty SampleStates element instead of omitting it.
            if (SampleStates != null)
            {
                foreach (SampleStateInfo state in SampleStates)
                {
                    // cannot do this polymorphically
                    var satateSerializer = new System.Xml.Serialization.XmlSerializer(typeof(SampleStateInfo));
                    satateSerializer.Serialize(writer, state);
                }
            }

            writer.WriteEndElement();
        }

        #endregion IXmlSerializable Members
    }
}
