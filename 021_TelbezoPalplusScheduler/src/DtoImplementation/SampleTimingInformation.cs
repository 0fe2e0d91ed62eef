using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Provides information about the timing results of a sample.
    /// </summary>
    [XmlRoot(ElementName = "SampleTimingInformation", Namespace = XmlSerialization.Namespace)]
    [XmlSchemaProvider("GenerateSchema")]
    public class SampleTimingInformation : ISampleTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Never null: the constructor always creates it, even when actionBlocks is null.
        /// </summary>
        private readonly List<IActionBlockTimingInformation> actionblocks;

        #region Constructors

        /// <summary>
        /// Creates Information about the timing of the sample execution.
        /// </summary>
        /// <param name="sampleId">SampleID of refered sample for adding Timing Information</param>
        /// <param name="startTime">Startime of the complete sample</param>
        /// <param name="actionBlocks">Timing Information for reference for the action blocks</param>
        public SampleTimingInformation(string sampleId, Int32 startTime, IEnumerable<IActionBlockTimingInformation> actionBlocks)
        {
            this.SampleId = sampleId;
            this.StartTime = startTime;

            this.actionblocks = new List<IActionBlockTimingInformation>();
            if (actionBlocks != null)
            {
                // Copies the blocks, so later changes to the caller's sequence do not affect this
                // object.
                this.actionblocks.AddRange(actionBlocks);
            }
        }

        /// <summary>
        /// Required while <see cref="IXmlSerializable"/> is implemented. Otherwise the serialization will not work.
        /// </summary>
        internal SampleTimingInformation()
            : this(String.Empty, 0, null)
        {
        }

        #endregion Constructors

        #region ISampleTimingInformation properties

        /// <summary>
        /// The id of the executed sample.
        /// </summary>
        public String SampleId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the relativ startime of the complete sample.
        /// </summary>
        public Int32 StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a collection of references to action blocks.
        /// </summary>
        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get
            {
                return this.actionblocks;
            }
        }

        /// <summary>
        /// Gets the duration of a sample. It is calculated by getting the timing information of the last action blocks in one sample and some calculations
        /// </summary>
        public Int32 Duration
        {
            get
            {
                IActionBlockTimingInformation lastTAB = this.GetLastActionBlockTiming();
                // End of the latest-ending block. Example: blocks (start 0, duration 10) and
                // (start 5, duration 20) give 25. With no blocks, or only blocks ending at 0 or
                // earlier, lastTAB is null and the duration is 0.
                return lastTAB == null ? 0 : lastTAB.StartTime + lastTAB.Duration;
            }
        }

        #endregion ISampleTimingInformation properties

        #region Private methods

        /// <summary>
        /// Gets extern timing information about the sample execution.
        /// Therefore the last action block (which has the longest duration in action blocks of sample) needs to be predicted.
        /// Is that predicted action block is found the timing information is taken and with some calculations the startime of the complete execution is calculated
        /// </summary>
        /// <returns></returns>
        private IActionBlockTimingInformation GetLastActionBlockTiming()
        {
            IActionBlockTimingInformation lastTAB = null;

            // Starting at 0 means blocks with StartTime + Duration of 0 or less are never chosen.
            Int32 maxDuration = 0;
            Int32 currDuration;

            foreach (IActionBlockTimingInformation TAB in this.ActionBlocks)
            {
                currDuration = TAB.StartTime + TAB.Duration;
                // Strict greater-than: on a tie, the first block in the list is kept.
                if (currDuration > maxDuration)
                {
                    maxDuration = currDuration;
                    lastTAB = TAB;
                }
            }

            return lastTAB;
        }

        #endregion Private methods

        #region Implementation of IXmlSerializable


        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            return new XmlQualifiedName("SampleTimingInformationDataType", XmlSerialization.Namespace);
        }

        /// <summary>
        /// Not used, always returns null.
        /// </summary>
        /// <returns>Always null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Deserializes an XML document to its object presentation.
        /// Following XML structure is accepted:
        /// <Tag sampleId=STRING startTime=PositiveInteger>
        ///   <ActionBlocksRef Id="STRING" StartTime="PositiveInteger" Duration="PositiveInteger"/>
        /// </Tag>
        /// Note that: Currently only specified tags are accepted.
        /// </summary>
        /// <param name="reader">The reader to read from</param>
        /// <exception cref="XmlException">The input XML has invalid format.</exception>
        /// <exception cref="ArgumentNullException"><value>reader</value> is <see langword="null"/>.</exception>
        public virtual void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Attribute names are case-sensitive and must match WriteXml: "sampleId", "startTime".
            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new XmlException("missing attribute 'sampleId'");
            }
            this.SampleId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }
            // Throws a FormatException-based XmlException if the value is not an integer.
            this.StartTime = reader.ReadContentAsInt();

            if (!reader.IsEmptyElement)
            {
                // Must go back from the attribute to the element before reading descendants.
                reader.MoveToElement();
                // Reads the "ActionBlockRefs" element that WriteXml writes; any other child name
                // is skipped and no blocks are read.
                if (reader.ReadToDescendant("ActionBlockRefs"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();

                        // Each child is parsed by ActionBlockTimingInformationReference.FromXml,
                        // which must leave the reader on that child's last node so Read moves to
                        // the next sibling.
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            IActionBlockTimingInformation a = ActionBlockTimingInformationReference.FromXml(reader);
                            this.actionblocks.Add(a);
                            reader.Read();
                        }
                    }

                    // Moves past the ActionBlockRefs end tag (or its empty element).
                    reader.Read();
                }
            }

            // Moves past the end tag (or the empty element) as XmlSerializer expects.
            reader.Read();
        }

        /// <summary>
        /// Serializes the object instance to its XML presentation.
        /// </summary>
        /// <param name="writer">The writer to write to</param>
        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteAttributeString("sampleId", SampleId.ToString());
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();
            // The wrapper element is always written, even with no blocks, giving an empty
            // ActionBlockRefs element.
            writer.WriteStartElement("ActionBlockRefs");

            XmlSerializer s;
            foreach (IActionBlockTimingInformation actionBlock in this.ActionBlocks)
            {
                s = new XmlSerializer(typeof(ActionBlockTimingInformationReference));
                // Serialized as ActionBlockTimingInformationReference, so a block of another
                // runtime type makes Serialize throw.
                s.Serialize(writer, actionBlock);
            }

            writer.WriteEndElement();
        }

        #endregion Implementation of IXmlSerializable

        #region Creation Methods

        public static SampleTimingInformation FromXml(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(SampleTimingInformation));
            // Returns null if the deserialized object is not a SampleTimingInformation.
            return serializer.Deserialize(reader) as SampleTimingInformation;
        }

        #endregion Creation Methods
    }
}
