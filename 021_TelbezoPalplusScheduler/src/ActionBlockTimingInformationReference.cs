using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler
{
    /// <summary>
    /// This class encapsulates all timing information about an action block.
    /// </summary>
    [XmlRoot(ElementName = "ActionBlockRef", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class ActionBlockTimingInformationReference : IActionBlockTimingInformation, IXmlSerializable
    {
        /// <summary>
        /// Every timing value except Id and ReferenceId is delegated to this block, so it must be
        /// set before any of those properties are read.
        /// </summary>
        private readonly IActionBlockTimingInformation referencedActionBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionBlockTimingInformationReference"/> class.
        /// </summary>
        /// <param name="id">The id of this action block reference. Must be unique in the context of the containing sample</param>
        /// <param name="refActionBlock">The referenced action block that resides in the global action block scope</param>
        public ActionBlockTimingInformationReference(int id, IActionBlockTimingInformation refActionBlock)
        {
            // Id is local to the containing sample, while ReferenceId points into the global
            // action block scope; both are written to XML.
            Id = id;
            ReferenceId = refActionBlock.Id;
            // The referenced block is held, not copied, so setting AssignedResourceId here changes
            // the shared global block for every reference to it.
            referencedActionBlock = refActionBlock;
        }

        /// <summary>
        /// For xml serialization only.
        /// </summary>
        internal ActionBlockTimingInformationReference()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the action block id.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the referenced action block id.
        /// </summary>
        public int ReferenceId { get; private set; }

        /// <summary>
        /// Gets the action block type.
        /// </summary>
        public ActionBlockType Type
        {
            get
            {
                return referencedActionBlock.Type;
            }
        }

        /// <summary>
        /// Gets the assigned resource type.
        /// </summary>
        public ResourceType AssignedResourceType
        {
            get
            {
                return referencedActionBlock.AssignedResourceType;
            }
        }

        /// <summary>
        /// Gets or sets the assigned resource id (e.g. the PlateLocationID).
        /// </summary>
        public string AssignedResourceId
        {
            get
            {
                return referencedActionBlock.AssignedResourceId;
            }
            set
            {
                referencedActionBlock.AssignedResourceId = value;
            }
        }

        /// <summary>
        /// Gets the resource index, e.g. PipettingChannelIndex.
        /// It is currently zero-based (but that's just the implementation - documentation is always assumed to be one-based).
        /// </summary>
        public int AssignedResourceIndex
        {
            get
            {
                return referencedActionBlock.AssignedResourceIndex;
            }
        }

        /// <summary>
        /// Gets or sets the start time [ms].
        /// </summary>
        public int StartTime
        {
            get
            {
                return referencedActionBlock.StartTime;
            }
            // Assignments are ignored; start time stays whatever the referenced block reports.
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the duration [ms].
        /// </summary>
        public int Duration
        {
            get
            {
                return referencedActionBlock.Duration;
            }
            // Assignments are ignored; duration stays whatever the referenced block reports.
            set
            {
            }
        }

        #endregion Properties

        /// <summary>
        /// Named by XmlSchemaProvider; it returns the schema type name used for this class in the
        /// API namespace.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            return new XmlQualifiedName("ActionBlockTimingInformationReferenceDataType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the two id attributes are read, so the referenced block is left null and Type,
        /// timing and resource properties throw until it is supplied by other means.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // read Id
            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }

            // ReadContentAsInt throws a FormatException-style XmlException when the attribute is
            // not a valid integer.
            Id = reader.ReadContentAsInt();

            // read ReferenceId
            if (!reader.MoveToAttribute("referenceId"))
            {
                throw new XmlException("missing attribute 'referenceId'");
            }

            ReferenceId = reader.ReadContentAsInt();
        }

        /// <summary>
        /// Writes attributes only; the timing values of the referenced block are never serialized,
        /// they must be resolved again from ReferenceId.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write Id
            writer.WriteStartAttribute("id");
            writer.WriteValue(Id);
            writer.WriteEndAttribute();

            // write referenceId
            writer.WriteStartAttribute("referenceId");
            writer.WriteValue(ReferenceId);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// The instance built here has no referenced block, as explained in ReadXml.
        /// </summary>
        public static ActionBlockTimingInformationReference FromXml(XmlReader reader)
        {
            var entity = new ActionBlockTimingInformationReference();
            entity.ReadXml(reader);

            return entity;
        }
    }
}
