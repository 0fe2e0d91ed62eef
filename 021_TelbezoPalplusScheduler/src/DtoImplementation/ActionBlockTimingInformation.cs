/*
 * Holds the id, type, assigned resource, start time and duration of one action block, and
 * round-trips them through XML as attributes of an ActionBlock element. The public constructor
 * checks that the block type fits the resource type and throws otherwise. The internal
 * parameterless constructor, used by FromXml, skips that check and leaves ReadXml to fill every
 * property. WriteXml and ReadXml use the same seven attribute names, enum values travel by name,
 * and ToEntity copies the values into an ActionBlockTimingInfoEntity.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Detailed timing information of an action block, used for calculating schedules.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema"), XmlRoot(ElementName = "ActionBlock", Namespace = XmlSerialization.PalPlusApiSchemaNamespace)]
    public class ActionBlockTimingInformation : IActionBlockTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInformation"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The action block type.</param>
        /// <param name="resourceType">The assigned resource type.</param>
        /// <param name="assignedResourceId">The assigned resource id.</param>
        /// <param name="assignedResourceIndex">Index of the assigned resource.</param>
        /// <param name="startTime">The start time in seconds relative to the beginning of the sample.</param>
        /// <param name="duration">The expected duration.</param>
        /// <exception cref="System.ArgumentException">
        /// If type isn't compatible with resource type.
        /// </exception>
        public ActionBlockTimingInformation(
            int id,
            ActionBlockType type,
            ResourceType resourceType,
            string assignedResourceId,
            int assignedResourceIndex,
            int startTime,
            int duration)
        {
            // All properties are assigned before validation so the exception message below can
            // report the stored Type and AssignedResourceType.
            this.Id = id;
            this.Type = type;
            this.AssignedResourceType = resourceType;
            this.AssignedResourceId = assignedResourceId;
            this.AssignedResourceIndex = assignedResourceIndex;
            this.StartTime = startTime;
            this.Duration = duration;

            // Each case only sets this flag, so a single throw after the switch covers every
            // rejected combination.
            var typeCheckFailed = false;

            // test for valid combinations
            switch (this.Type)
            {
                // Command, Empty and Isokinetic blocks must have ResourceType.None; e.g. a Command
                // with ResourceType.Platform sets the flag and the constructor throws.
                case ActionBlockType.Command:
                    if (this.AssignedResourceType != ResourceType.None)
                    {
                        typeCheckFailed = true;
                    }
                    break;

                case ActionBlockType.Empty:
                    if (this.AssignedResourceType != ResourceType.None)
                    {
                        typeCheckFailed = true;
                    }
                    break;

                case ActionBlockType.Isokinetic:
                    if (this.AssignedResourceType != ResourceType.None)
                    {
                        typeCheckFailed = true;
                    }
                    break;

                // Jitter needs a Platform resource and Movie an Actor; types with no case here,
                // such as JitterWithAudioFile, pass with any resource type.
                case ActionBlockType.Jitter:
                    if (this.AssignedResourceType != ResourceType.Platform)
                    {
                        typeCheckFailed = true;
                    }
                    break;

                case ActionBlockType.Movie:
                    if (this.AssignedResourceType != ResourceType.Actor)
                    {
                        typeCheckFailed = true;
                    }
                    break;
            }

            if (typeCheckFailed)
            {
                throw new ArgumentException("Action block type " + this.Type + " incompatible with resource type " + this.AssignedResourceType);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInformation"/> class.
        /// </summary>
        internal ActionBlockTimingInformation()
        {
        }

        /// <summary>
        /// Id, Type, AssignedResourceType and AssignedResourceIndex are set only by the constructor
        /// or ReadXml; the publicly settable resource id, start time and duration can change later
        /// without the compatibility check being repeated.
        /// </summary>
        public int Id { get; private set; }

        public ActionBlockType Type { get; private set; }

        public ResourceType AssignedResourceType { get; private set; }

        public string AssignedResourceId { get; set; }

        public int AssignedResourceIndex { get; private set; }

        public int StartTime { get; set; }

        public int Duration { get; set; }

        /// <summary>
        /// Named by the XmlSchemaProvider attribute, so XmlSerializer calls it to register the
        /// shared API schema and to learn that this class maps to
        /// ActionBlockTimingInformationDataType in that namespace.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            return new XmlQualifiedName("ActionBlockTimingInformationDataType", XmlSerialization.PalPlusApiSchemaNamespace);
        }

        /// <summary>
        /// Returns null because the schema is supplied through GenerateSchema instead.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads only attributes, locating each by name so their order in the element does not
        /// matter, and throws XmlException if one is absent; the reader is left on the duration
        /// attribute. The values read here do not pass through the constructor's type/resource
        /// check.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }
            this.Id = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("type"))
            {
                throw new XmlException("missing attribute 'type'");
            }
            // Enum.Parse is case-sensitive here, so the text must match an enum name exactly as
            // WriteXml writes it; an unknown name throws ArgumentException.
            this.Type = (ActionBlockType)Enum.Parse(typeof(ActionBlockType), reader.ReadContentAsString(), false);

            if (!reader.MoveToAttribute("assignedResourceType"))
            {
                throw new XmlException("missing attribute 'assignedResourceType'");
            }
            this.AssignedResourceType = (ResourceType)Enum.Parse(typeof(ResourceType), reader.ReadContentAsString(), false);

            // The resource id is stored under the attribute name assignedResourceName, the same
            // name WriteXml writes.
            if (!reader.MoveToAttribute("assignedResourceName"))
            {
                throw new XmlException("missing attribute 'assignedResourceId'");
            }
            this.AssignedResourceId = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("assignedResourceIndex"))
            {
                throw new XmlException("missing attribute 'assignedResourceIndex'");
            }
            this.AssignedResourceIndex = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("startTime"))
            {
                throw new XmlException("missing attribute 'startTime'");
            }
            this.StartTime = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("duration"))
            {
                throw new XmlException("missing attribute 'duration'");
            }
            this.Duration = reader.ReadContentAsInt();
        }

        /// <summary>
        /// Emits the same seven attributes ReadXml expects; the enclosing element is written by the
        /// caller.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Integers go through WriteValue, which writes culture-independent XML Schema int
            // text, the form ReadContentAsInt parses back.
            writer.WriteStartAttribute("id");
            writer.WriteValue(this.Id);
            writer.WriteEndAttribute();

            // Enums are written by name via ToString, matching the case-sensitive Enum.Parse in
            // ReadXml.
            writer.WriteAttributeString("type", this.Type.ToString());
            writer.WriteAttributeString("assignedResourceType", this.AssignedResourceType.ToString());
            writer.WriteAttributeString("assignedResourceName", this.AssignedResourceId);

            writer.WriteStartAttribute("assignedResourceIndex");
            writer.WriteValue(this.AssignedResourceIndex);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("startTime");
            writer.WriteValue(this.StartTime);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("duration");
            writer.WriteValue(this.Duration);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Loads an <see cref="ActionBlockTimingInformation" /> from an XML reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>An <see cref="ActionBlockTimingInformation"/> dto object.</returns>
        public static ActionBlockTimingInformation FromXml(XmlReader reader)
        {
            // The internal constructor leaves every property at its default until ReadXml fills
            // them, so the result never passes the public constructor's type/resource check.
            var result = new ActionBlockTimingInformation();
            result.ReadXml(reader);
            return result;
        }

        /// <summary>
        /// Converts this timing infomation to a human-readable string.
        /// </summary>
        /// <returns>A string representation of this timing information.</returns>
        public override string ToString()
        {
            // Produces e.g. "Movie, Resource: R1, Start: 5, Duration: 30"; id, resource type and
            // resource index are left out.
            var sb = new StringBuilder();
            sb.Append(this.Type);
            sb.Append(", Resource: ");
            sb.Append(this.AssignedResourceId);
            sb.Append(", Start: ");
            sb.Append(this.StartTime);
            sb.Append(", Duration: ");
            sb.Append(this.Duration);
            return sb.ToString();
        }

        public virtual IActionBlockTimingInformation ToEntity()
        {
            // Builds a new entity from the current values with DurationExtensionVariableName left
            // null; it is virtual so derived classes can build a different entity.
            return new ActionBlockTimingInfoEntity
            {
                Id = this.Id,
                Type = this.Type,
                AssignedResourceType = this.AssignedResourceType,
                AssignedResourceId = this.AssignedResourceId,
                DurationExtensionVariableName = null,
                StartTime = this.StartTime,
                Duration = this.Duration
            };
        }

    }
}
