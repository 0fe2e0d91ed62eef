/*
 * Holds a sample's planned timing in a form that can be read from and written to XML: a start time
 * plus action-block timing entries. ReadXml expects a SampleTimingInfoEntity element with a
 * required startTime attribute and an optional ActionBlocks child, whose entries
 * ActionBlockTimingInfoEntity.FromXml parses one at a time. WriteXml writes the attribute and then
 * the entries with an XmlSerializer. ToJob turns the entries into a Job starting at 0, and
 * Duration is the latest end offset among the blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    [XmlRoot(ElementName = "SampleTimingInfoEntity", Namespace = "http://pal3.example/api/v1/")]
    public class SampleTimingInfoEntity : ISampleTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Typed as the interface, but Duration, ToLogString and ToJob cast each entry to
        /// ActionBlockTimingInfoEntity in their foreach, so an entry of another type throws there.
        /// </summary>
        private List<IActionBlockTimingInformation> actionblocks;

        public SampleTimingInfoEntity()
        {
            actionblocks = new List<IActionBlockTimingInformation>();
        }

        #region Implementation of ISampleTimingInformation

        public string SampleId { get; private set; }

        public int StartTime { get; set; }

        public IList<IActionBlockTimingInformation> ActionBlocks
        {
            get { return actionblocks; }
        }

        public int Duration
        {
            get
            {
                // Starts at 0, so an empty list gives 0, and StartTime is not added. Example:
                // blocks ending at 30 and 45 give 45.
                int endTime = 0;
                int blockEndTime;
                foreach (ActionBlockTimingInfoEntity ab in ActionBlocks)
                {
                    blockEndTime = ab.StartTime + ab.Duration;
                    if (blockEndTime > endTime)
                    {
                        endTime = blockEndTime;
                    }
                }
                return endTime;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </returns>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("#ActionBlocks: ");
            s.Append(actionblocks.Count);
            s.Append(", Duration: ");
            s.Append(Duration);
            return s.ToString();
        }

        public string ToLogString()
        {
            StringBuilder s = new StringBuilder();
            foreach (ActionBlockTimingInfoEntity ab in ActionBlocks)
            {
                // Absolute times: StartTime plus each block's offsets.
                s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2} [{3} - {4} = {5}s.]",
                  SampleId, ab.Type, ab.Id, StartTime + ab.StartTime, StartTime + ab.StartTime + ab.Duration, ab.Duration));
            }
            return s.ToString();
        }
        #endregion

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            string ns = "http://pal3.example/api/v1/";

            // IsStartElement moves to content and checks the name within the namespace, and a
            // mismatch throws before anything is read.
            if (!reader.IsStartElement("SampleTimingInfoEntity", ns))
                throw new XmlException("Element SampleTimingInfo is missing.");

            // to read the attributes
            if (!reader.MoveToAttribute("startTime"))
                throw new XmlException("missing attribute 'startTime'");

            // ReadContentAsInt reads the attribute value, and a value that is not an integer
            // throws.
            StartTime = reader.ReadContentAsInt();

            if (!reader.IsEmptyElement)
            {
                // Move back to the element
                reader.MoveToElement();

                // Start reading from here
                if (reader.ReadToDescendant("ActionBlocks"))
                {
                    // An empty ActionBlocks element adds no entries.
                    if (!reader.IsEmptyElement)
                    {
                        // go to the nested ActionBlock element
                        reader.Read();

                        // Each FromXml call consumes one entry, and Read then steps to the next
                        // node. The loop stops at the closing ActionBlocks tag.
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            IActionBlockTimingInformation ab = ActionBlockTimingInfoEntity.FromXml(reader);
                            actionblocks.Add(ab);

                            reader.Read();
                        }
                    }
                }
            }
            // Moves the reader past the current node.
            reader.Read(); // read past the element
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // The outer serializer has already written the root element, so only its attribute and
            // children are written here.
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();

            writer.WriteStartElement("ActionBlocks");

            foreach (IActionBlockTimingInformation ab in ActionBlocks)
            {
                // A new serializer is created for each entry, and each entry becomes its own
                // element inside ActionBlocks.
                var serializer = new XmlSerializer(typeof(ActionBlockTimingInfoEntity));
                serializer.Serialize(writer, ab);
            }

            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Reads from XML.
        /// </summary>
        /// <param name="reader">Reader to read from.</param>
        /// <returns>A new instance of <see cref="SampleTimingInfoEntity"/>.</returns>
        public static SampleTimingInfoEntity FromXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Unlike ReadXml, this checks the element name without a namespace.
            if (!reader.IsStartElement("SampleTimingInfoEntity"))
                throw new XmlException("element 'SampleTimingInfo' missing.");

            var sti = new SampleTimingInfoEntity();
            sti.ReadXml(reader);
            // ReadEndElement needs the reader to be on an end tag once ReadXml returns.
            reader.ReadEndElement();

            return sti;
        }

        public Job ToJob()
        {
            // The job gets its Id from SampleId and a start of 0, and blocks are converted and
            // added in list order. The job is given no AssociatedSample.
            Job job = new Job { Id = SampleId, StartTime = 0, ActionBlocks = new List<ActionBlock>() };
            ActionBlock ab;
            foreach (ActionBlockTimingInfoEntity actionblock in ActionBlocks)
            {
                ab = actionblock.ToActionBlock();
                job.ActionBlocks.Add(ab);
            }
            return job;
        }

        /// <summary>
        /// Converts a parameter to number of seconds.
        /// The parameter is supposed to contain a time value in any supported
        /// units).
        /// </summary>
        /// <param name="parameter">
        /// A script parameter object representing a time value.
        /// </param>
        /// <returns>number of seconds represented by the parameter.</returns>
        private static int ConvertToSeconds(IScriptParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // Checks in order: a Quantity uses its SI value, a double without a unit converts
            // directly, a double with a unit is wrapped in a Quantity, and anything else goes
            // through Convert.ToInt32. SI values are cast, which drops the fraction (90.7 becomes
            // 90), while Convert.ToInt32 rounds.
            if (parameter.Value is Quantity)
                return (int)((Quantity)parameter.Value).ValueSI;

            if (parameter.Value is double)
            {
                if (!parameter.HasUnit)
                    return Convert.ToInt32(parameter.Value, CultureInfo.InvariantCulture);

                var quantity = new Quantity((double)parameter.Value, parameter.Unit);
                return (int)quantity.ValueSI;
            }
            return Convert.ToInt32(parameter.Value, CultureInfo.InvariantCulture);
        }
    }
}
