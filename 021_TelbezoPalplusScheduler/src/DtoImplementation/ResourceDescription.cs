using System;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary>
    /// Describes a resource and its corresponding number of available positions.
    /// </summary>
    [XmlRoot(ElementName = "Resource", Namespace = XmlSerialization.PalPlusApiNamespaceUri)]
    [XmlSchemaProvider("GenerateSchema")]
    public class ResourceDescription : IResourceDescription, IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDescription"/> class.
        /// </summary>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="positionCount">The position count.</param>
        public ResourceDescription(string resourceId, ResourceType resourceType, int positionCount)
        {
            // No values are checked; a null id is stored as given.
            ResourceId = resourceId;
            ResourceType = resourceType;
            PositionCount = positionCount;
        }

        /// <summary>
        /// For xml serialization only.
        /// </summary>
        internal ResourceDescription()
        {
        }

        /// <summary>
        /// Gets the resource id, e.g. the pipetting channel id.
        /// </summary>
        public string ResourceId { get; private set; }

        /// <summary>
        /// Gets the resource type.
        /// </summary>
        public ResourceType ResourceType { get; private set; }

        /// <summary>
        /// Gets the number of available positions, e.g. the number of pipetting channels.
        /// </summary>
        public int PositionCount { get; private set; }

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            return new XmlQualifiedName("ResourceDescriptionDataType", XmlSerialization.PalPlusApiNamespaceUri);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // read resource id
            if (!reader.MoveToAttribute("id"))
            {
                throw new XmlException("missing attribute 'id'");
            }

            ResourceId = reader.ReadContentAsString();

            // read resource type
            if (!reader.MoveToAttribute("type"))
            {
                throw new XmlException("missing attribute 'type'");
            }

            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a ResourceType member.
            ResourceType = (ResourceType)Enum.Parse(typeof(ResourceType), reader.ReadContentAsString());

            // read position count
            if (!reader.MoveToAttribute("positionCount"))
            {
                throw new XmlException("missing attribute 'positionCount'");
            }

            PositionCount = reader.ReadContentAsInt();

            // consume the element
            reader.MoveToElement();
            reader.Skip();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write resource id
            writer.WriteAttributeString("id", ResourceId);

            // write resource type
            writer.WriteStartAttribute("type");
            // Written as the enum name so ReadXml can parse it back with Enum.Parse.
            writer.WriteValue(ResourceType.ToString());
            writer.WriteEndAttribute();

            // write position count
            writer.WriteStartAttribute("positionCount");
            writer.WriteValue(PositionCount);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Expects the Resource root element in the API namespace, as declared by XmlRoot.
        /// </summary>
        public static ResourceDescription FromXml(XmlReader reader)
        {
            XmlSerializer s = new XmlSerializer(typeof(ResourceDescription));
            return s.Deserialize(reader) as ResourceDescription;
        }
    }
}
