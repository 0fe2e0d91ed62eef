using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    /// <summary>
    /// Representation of a readonly activity action block.
    /// </summary>
    [XmlRoot(ElementName="ActionBlockTimingInfoEntity", Namespace="http://telbezo.ch/pal3/api/v1/")]
    public class ActionBlockTimingInfoEntity : IActionBlockTimingInformation, IXmlSerializable
    {
        private string durationExtensionVariableName;
        private IList<string> startTimeOffsetVariableNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInfoEntity"/> class.
        /// </summary>
        public ActionBlockTimingInfoEntity()
        {
            // Kept non-null so ReadXml can add names directly to the list.
            startTimeOffsetVariableNames = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInfoEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        /// <param name="assignedResourceType">Type of the assigned resource.</param>
        /// <param name="assignedResourceId">The assigned resource id.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="startTimeOffsetVariableNames">The start time extension variable.</param>
        /// <param name="duration">The base duration. Ments the static duration in contrast the the <see cref="DurationExtensionVariableName"/> which is dynamic (it can change while the activity is running.)</param>
        /// <param name="durationExtensionVariable">The dynamic duration extension variable.</param>
        /// <exception cref="System.ArgumentException">
        /// 'id' may not be smaller than 0;id
        /// or
        /// 'assignedResourceId' may not be null or empty;assignedResourceId
        /// or
        /// 'duration' may not be smaller than 0 or -1;duration
        /// or
        /// 'durationExtensionVariable' may either be null or valid string, never empty;duration
        /// or
        /// 'startTime' may not be smaller than 0;startTime
        /// or
        /// 'startTimeOffsetVariableNames' may not be null;startTimeOffsetVariableNames
        /// </exception>
        public ActionBlockTimingInfoEntity(int id, ActionBlockType type, ResourceType assignedResourceType, string assignedResourceId, int startTime, IList<string> startTimeOffsetVariableNames, int duration, string durationExtensionVariable)
        {
            if(id < 0)
            {
                throw new ArgumentException("may be larger or equal 0", "id");
            }

            if(string.IsNullOrEmpty(assignedResourceId))
            {
                throw new ArgumentException("may not be null or empty", "assignedResourceId");
            }

            // -1 is allowed and marks a duration not yet defined; any value below it is rejected.
            if(duration < -1)
            {
                throw new ArgumentException("may be larger or equal 0 or -1 for not yet defined",
                    "duration");
            }

            // Null means no extension variable; an empty string is rejected so the two cases
            // cannot be confused, matching how ReadXml maps an empty attribute to null.
            if(durationExtensionVariable == string.Empty)
            {
                throw new ArgumentException(
                    "may either be null or valid string, never empty",
                    "durationExtensionVariable");
            }

            if(startTime < 0)
            {
                throw new ArgumentException("may be larger or equal 0", "startTime");
            }

            if (startTimeOffsetVariableNames == null)
                throw new ArgumentNullException("startTimeOffsetVariableNames");

            Id = id;
            Type = type;
            AssignedResourceType = assignedResourceType;
            AssignedResourceId = assignedResourceId;
            Duration = duration;
            DurationExtensionVariableName = durationExtensionVariable;
            StartTime = startTime;
            // The caller's list is kept by reference, so later changes to it show up here, and
            // AddRange writes into it.
            this.startTimeOffsetVariableNames = startTimeOffsetVariableNames;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public ActionBlockType Type { get; set; }

        /// <summary>
        /// Gets the type of the assigned resource.
        /// </summary>
        /// <value>The type of the assigned resource.</value>
        public ResourceType AssignedResourceType { get; set; }

        /// <summary>
        /// Gets the name of the assigned resource.
        /// </summary>
        /// <value>The name of the assigned resource.</value>
        public string AssignedResourceId { get; set; }

        /// <summary>
        /// Gets the index of the assigned resource.
        /// </summary>
        /// <value>The name of the assigned resource.</value>
        public int AssignedResourceIndex { get; set; }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        /// <value>The start time.</value>
        public int StartTime { get; set; }

        /// <summary>
        /// Gets the static duration when only a static duration is needed.
        /// </summary>
        /// <value>The duration.</value>
        public int Duration { get; set; }

        /// <summary>
        /// Time it takes to "set up" or initialize an operation or job in folds or steps of functions preparatory
        /// to carrying out the operation or job. We use this delta in addition to <see cref="Duration"/> to provide
        /// a time point which can be communicated to other subsystems (like the CellController) when they can, in reality,
        /// set up themselve for the upcoming steps. Since we have no insight on whats happening in other subsystems,
        /// we must calculate this preparatory time ourselve...
        /// </summary>
        /// <value>The duration.</value>
        public int PrimaryDuration { get; set; }

        /// <summary>
        /// Gets the variable names used as extra start time
        /// delta.
        /// </summary>
        /// <value>The start time variable name.</value>
        public IEnumerable<string> StartTimeOffsetVariableNames { get { return startTimeOffsetVariableNames; } }

        /// <summary>
        /// Gets the dynamic duration extension variable. We opted for a variable extension instead of a static value
        /// because values for variables are only resolved during runtime. This allows to change expected execution time
        /// at runtime. This is handy for timeouts (give hint to our costumer, you're TIMED OUT!) or manual stepping through an
        /// activity as well as debugging.
        /// Variables named in <see cref="DurationExtensionVariableName"/> as well as <see cref="StartTimeOffsetVariableNames"/>
        /// are resolved and added to the existing duration as well as the end time.
        /// If this value is not set, then we need to update the <see cref="ActionBlockTimingInfoEntity.Duration"/>
        /// from the actual execution of the activity (i.e. when the call of the real, physical, action has finshed so we know the
        /// real execution time of that action block which can vary broadly--esp. if you would like to call a long running actions
        /// when the system is already under load due to other user's load request.)
        /// The two values used
        /// are applied by simpel addition to the static values found in <see cref="Duration"/> on each activity block and the 
        /// inital <see cref="StartTime"/> when the activity began.
        /// </summary>
        /// <value>The duration extension variable.</value>
        public string DurationExtensionVariableName
        {
            get
            {
                return durationExtensionVariableName;
            }
            set
            {
                durationExtensionVariableName = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Type);
            builder.Append(", Start: ");
            builder.Append(StartTime);

            if (StartTimeOffsetVariableNames != null)
            {
                foreach (var startVarName in StartTimeOffsetVariableNames)
                {
                    builder.Append(" + ");
                    builder.Append(startVarName);
                }
            }

            builder.Append(", Duration: ");
            builder.Append(Duration);
            if(DurationExtensionVariableName != null)
            {
                builder.Append(" + ");
                builder.Append(DurationExtensionVariableName);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Adds the start time offset variable name.
        /// </summary>
        /// <param name="newStartTimeOffsetVariableName">The start time extension variable.</param>
        private void AddStartTimeOffsetVariableName(string newStartTimeOffsetVariableName)
        {
            // Null names are skipped and never enter the list.
            if (newStartTimeOffsetVariableName != null)
            {
                // The list can only be null if a caller passed null to the constructor, which
                // throws, so this branch guards a state the constructors prevent.
                if (startTimeOffsetVariableNames == null)
                {
                    startTimeOffsetVariableNames = new List<string>();
                }
                startTimeOffsetVariableNames.Add(newStartTimeOffsetVariableName);
            }
        }

        /// <summary>
        /// Adds a range of Strings
        /// </summary>
        /// <param name="newStartTimeOffsetVariableNames">The new string.</param>
        public void AddRangeStartTimeOffsetVariableName(IList<string> newStartTimeOffsetVariableNames)
        {
            foreach (var rangename in newStartTimeOffsetVariableNames)
            {
                AddStartTimeOffsetVariableName(rangename);
            }
        }

        /// <summary>
        /// Generates a timing information object from its XML representation contained in a XML reader.
        /// </summary>
        /// <param name="reader"></param>
        public static ActionBlockTimingInfoEntity FromXml(XmlReader reader)
        {
            var timingInfoEntity = new ActionBlockTimingInfoEntity();
            timingInfoEntity.ReadXml(reader);
            return timingInfoEntity;
        }

        #region IXmlSerializable Members
        /// <summary>
        /// This method is reserved and should not be used. When implementing the
        ///             System.Xml.Serialization.IXmlSerializable interface, you should return null
        ///             (Nothing in Visual Basic) from this method, and instead, if specifying a custom
        ///             schema is required, apply the System.Xml.Serialization.XmlSchemaProviderAttribute
        ///             to the class.
        /// </summary>
        /// <returns>
        /// An System.Xml.Schema.XmlSchema that describes the XML representation of the
        /// object that is produced by the System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)
        /// method and consumed by the System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)
        /// method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"></see> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // attributes
            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }
            // Constructor validation is not applied on read; negative ids, times or durations in
            // XML are accepted.
            Id = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("type"))
            {
                throw new XmlException("missing attribute 'type'");
            }
            // Parsing is case-sensitive and an unknown name throws ArgumentException rather than
            // XmlException.
            Type = (ActionBlockType)Enum.Parse(typeof(ActionBlockType), reader.ReadContentAsString(), false);

            if (!reader.MoveToAttribute("assignedResourceType"))
            {

                throw new XmlException("missing attribute 'assignedResourceType'");
            }
            AssignedResourceType = (ResourceType)Enum.Parse(typeof(ResourceType), reader.ReadContentAsString(), false);

            // The attribute is named assignedResourceName in XML but fills AssignedResourceId,
            // mirroring WriteXml.
            if (!reader.MoveToAttribute("assignedResourceName"))
            {
                throw new XmlException("missing attribute 'assignedResourceId'");
            }
            AssignedResourceId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("assignedResourceIndex"))
            {
                throw new XmlException("missing attribute 'assignedResourceIndex'");
            }
            AssignedResourceIndex = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }
            StartTime = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("duration"))
            {
                throw new XmlException("missing attribute 'duration'");
            }
            Duration = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("primaryDuration"))
            {
                throw new XmlException("missing attribute 'primaryDuration'");
            }
            PrimaryDuration = reader.ReadContentAsInt();
            
            if (!reader.MoveToAttribute("durationVariableName"))
            {
                throw new XmlException("missing attribute 'durationVariableName'");
            }
            string durationVariableName = reader.ReadContentAsString();
            // An empty attribute maps back to null, since the constructor forbids the empty string
            // for this variable.
            DurationExtensionVariableName = durationVariableName == string.Empty ? null : durationVariableName;
            // IsEmptyElement is read while still positioned on an attribute, before moving back to
            // the element.
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement();

                // parameters
                if (reader.ReadToDescendant("StartTimeVariables"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        // Steps from the StartTimeVariables start tag to its first child; the loop
                        // stops at the matching end tag.
                        reader.Read(); // go one node deeper
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            // Children without a name attribute are skipped; names read here are
                            // appended to any already present, so reading twice duplicates them.
                            if (reader.MoveToAttribute("name"))
                            {
                                string varName = reader.ReadContentAsString();
                                // Added directly to the list, so an empty name is stored here
                                // although AddStartTimeOffsetVariableName would keep it too.
                                startTimeOffsetVariableNames.Add(varName);
                            }

                            reader.Read();
                        }
                    }
                }

                // Moves past the current node; the reader is left just after the
                // StartTimeVariables end tag or the child it stopped at.
                reader.Read(); // step out of the current element
            }
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"></see> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // metadata
            writer.WriteStartAttribute("id");
            writer.WriteValue(Id);
            writer.WriteEndAttribute();
            writer.WriteAttributeString("type", Type.ToString());
            writer.WriteAttributeString("assignedResourceType", AssignedResourceType.ToString());
            writer.WriteAttributeString("assignedResourceName", AssignedResourceId);
            writer.WriteStartAttribute("assignedResourceIndex");
            writer.WriteValue(AssignedResourceIndex);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("startTime");
            writer.WriteValue(StartTime);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("duration");
            writer.WriteValue(Duration);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("primaryDuration");
            writer.WriteValue(PrimaryDuration);
            writer.WriteEndAttribute();
            // A null value is written as an empty attribute, which ReadXml turns back into null.
            writer.WriteAttributeString("durationVariableName", DurationExtensionVariableName);

            // parameters
            writer.WriteStartElement("StartTimeVariables");
            if (StartTimeOffsetVariableNames != null)
            {
                foreach (string varName in StartTimeOffsetVariableNames)
                {
                    writer.WriteStartElement("StartTimeVariable");
                    writer.WriteAttributeString("name", varName);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
        #endregion

        /// <summary>
        /// Converts the readonly ActionBlockTimingInfoEntity into its non-readonly counterpart (subclasses of <see cref="ActionBlock"/>)
        /// </summary>
        /// <returns></returns>
        public ActionBlock ToActionBlock()
        {
            ActionBlock result = null;
            // Robot resources take precedence: every block on a robot becomes a RobotActionBlock
            // regardless of Type.
            if(AssignedResourceType == ResourceType.Robot)
            {
                result = new RobotActionBlock();
            }
            else
            {
                if(Type == ActionBlockType.WaitOverlapped)
                {
                    result = new WaitOverlapActionBlock();
                }
                else if(Type == ActionBlockType.SetBusy)
                {
                    result = new SetBusyActionBlock();
                }
                else
                {
                    result = new NonRobotActionBlock();
                }
            }

            // Only type, id, start time and duration are carried over; resource, primary duration
            // and variable names are not copied.
            result.Type = Type;
            result.TypeId = Id;
            result.StartTime = StartTime;
            result.Duration = Duration;

            return result;
        }
    }
}
