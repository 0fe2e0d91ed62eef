/*
 * Holds one sample's start time and its list of action block timings, and derives the sample's
 * duration from whichever block ends latest. The public constructor copies the given blocks into a
 * private list. The parameterless constructor starts that list empty, and ReadXml appends the
 * parsed blocks to it. The XML form has sampleId and startTime attributes plus an ActionBlocks
 * child element that holds the serialized blocks. FromXml goes through XmlSerializer, which calls
 * ReadXml through IXmlSerializable.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// This class encapsulates all timing information about a sample and provides the property
    /// <see cref="ISampleTimingInformation.ActionBlocks">ActionBlocks</see>
    /// which contains all information about its
    /// <see cref="IActionBlockTimingInformation"/>.
    /// </summary>
    [XmlRoot(ElementName = "MethodTimingInformation", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class MethodTimingInformation : ISampleTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// The list is created once in the constructor and returned as-is by ActionBlocks, so
        /// callers who add or remove through that property change this instance; readonly fixes
        /// only the reference.
        /// </summary>
        private readonly List<IActionBlockTimingInformation> actionblocks;

        public MethodTimingInformation(string sampleId, int startTime, IEnumerable<IActionBlockTimingInformation> actionBlocks)
        {
            SampleId = sampleId;
            StartTime = startTime;
            actionblocks = new List<IActionBlockTimingInformation>();

            // A null sequence gives an empty list instead of an exception, and the parameterless
            // constructor relies on this.
            if (actionBlocks != null)
            {
                actionblocks.AddRange(actionBlocks);
            }
        }

        /// <summary>
        /// Starts with an empty sample id, start time 0 and no blocks, ready for ReadXml to fill
        /// in.
        /// </summary>
        internal MethodTimingInformation() : this(string.Empty, 0, null)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the sample id for which this timing information is.
        /// </summary>
        public string SampleId { get; private set; }

        /// <summary>
        /// Gets the start time for this sample [ms].
        /// </summary>
        public int StartTime { get; set; }

        /// <summary>
        /// Gets all action block timing informations of this sample.
        /// </summary>
        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get
            {
                return actionblocks;
            }
        }

        /// <summary>
        /// Gets the duration of the sample [ms].
        /// </summary>
        public int Duration
        {
            get
            {
                // The result is the end of the latest-ending block, not the sum of all durations;
                // for blocks (start 0, duration 500) and (start 200, duration 800) the ends are
                // 500 and 1000, so Duration is 1000.
                IActionBlockTimingInformation lastActionBlockTiming = GetLastActionBlockTiming();
                if (lastActionBlockTiming == null)
                {
                    return 0;
                }

                return lastActionBlockTiming.StartTime + lastActionBlockTiming.Duration;
            }
        }

        #endregion Properties

        private IActionBlockTimingInformation GetLastActionBlockTiming()
        {
            IActionBlockTimingInformation lastActionBlockTiming = null;
            // Starting the maximum at 0 means a block ending at 0 or earlier is never picked, so
            // blocks like that, or no blocks at all, give null and a Duration of 0; because the
            // comparison is strict, a tie keeps the first block found.
            int maxEndTimeOfActionBlock = 0;

            foreach (IActionBlockTimingInformation actionblock in ActionBlocks)
            {
                int endTimeOfActionBlock = actionblock.StartTime + actionblock.Duration;
                if (endTimeOfActionBlock > maxEndTimeOfActionBlock)
                {
                    maxEndTimeOfActionBlock = endTimeOfActionBlock;
                    lastActionBlockTiming = actionblock;
                }
            }

            return lastActionBlockTiming;
        }

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            // The base schema is added only when the set has no schema for that namespace yet, so
            // repeated calls do not register it twice.
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespaceUri).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("MethodTimingInformationDataType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public virtual void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("sampleId"))
            {
                throw new XmlException("missing attribute 'sampleId'");
            }

            SampleId = reader.ReadContentAsString();

            // read start time
            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }

            StartTime = reader.ReadContentAsInt();

            // read ActionBlocks
            if (!reader.IsEmptyElement)
            {
                // After reading startTime the reader is on an attribute; moving back to the
                // element lets ReadToDescendant search this record's children.
                reader.MoveToElement();
                if (reader.ReadToDescendant("ActionBlocks"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read(); // positions depending on type
                        // Each pass parses one block with ActionBlockTimingInformation.FromXml and
                        // then reads on, until the ActionBlocks end tag is reached.
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            var actionBlock = ActionBlockTimingInformation.FromXml(reader);
                            actionblocks.Add(actionBlock);
                            reader.Read();
                        }
                    }

                    // Steps past the ActionBlocks end tag (or its empty element) onto the record's
                    // end tag.
                    reader.Read();
                }
            }

            // Moves the reader past the current node so the caller resumes after this record.
            reader.Read();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // SampleId is converted with ToString, so a null SampleId throws a
            // NullReferenceException here.
            writer.WriteAttributeString("sampleId", SampleId.ToString());

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();

            // The ActionBlocks element is always written, even with no blocks, so ReadXml finds it
            // in every case; an empty list becomes an empty element, which ReadXml skips over.
            writer.WriteStartElement("ActionBlocks");
            foreach (var block in ActionBlocks)
            {
                // Every block must be an ActionBlockTimingInformation instance; XmlSerializer
                // throws InvalidOperationException for any other implementation of the interface.
                XmlSerializer s = new XmlSerializer(typeof(ActionBlockTimingInformation));
                s.Serialize(writer, block); // cannot do this polymorphically
            }
            writer.WriteEndElement();
        }

        public static MethodTimingInformation FromXml(XmlReader reader)
        {
            // The serializer creates the instance and calls ReadXml; the as-cast gives null if the
            // result is of another type.
            XmlSerializer s = new XmlSerializer(typeof(MethodTimingInformation));
            return s.Deserialize(reader) as MethodTimingInformation;
        }
    }
}
