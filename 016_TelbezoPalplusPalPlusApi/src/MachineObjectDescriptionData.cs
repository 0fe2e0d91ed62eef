using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Describes all concrete <see cref="IMachineObjectData" /> derived from this description by
    /// describing properties, sensors and instructions.
    /// </summary>
    [XmlRoot("MachineObjectDescription", Namespace = XmlSerialization.PalPlusApiNamespace)]
    [XmlSchemaProvider("GenerateSchema")]
    public class MachineObjectDescriptionData : IMachineObjectDescriptionData, IParameterDescriptionContainer, ICloneable, IXmlSerializable
    {
        /// <summary>
        /// Null only until ReadXml fills it on an instance made by the parameterless constructor;
        /// the public constructor never leaves it empty.
        /// </summary>
        private string name;
        private string ns = String.Empty;


        /// <summary>
        /// Gets the category of the described MachineObject.
        /// </summary>
        private string category = String.Empty;

        /// <summary>
        /// Gets the parameter descriptions.
        /// </summary>
        private readonly Dictionary<string, IParameterDescription> parameterDescriptions =
            new Dictionary<string, IParameterDescription>();

        /// <summary>
        /// Gets the capabilities of the described MachineObject (May be additional ones defined in the XML)
        /// </summary>
        private readonly List<string> capabilities = new List<string>();

        /// <summary>
        /// Gets the access Level.
        /// </summary>
        private AccessLevels accessLevel = AccessLevels.Admin | AccessLevels.User | AccessLevels.SuperVisor;

        /// <summary>
        /// Gets the visibility.
        /// </summary>
        private VisibilityLevels visibility = VisibilityLevels.Runtime;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "MachineObjectDescriptionData" /> class for use with normal machine objects.
        /// </summary>
        /// <param name = "name">The name.</param>
        /// <param name = "accessLevel">The access level.</param>
        /// <param name = "category">The category.</param>
        /// <param name = "descriptions">The parameter descriptions.</param>
        /// <param name="capabilities">The capabilities of the object.</param>
        [Obsolete("PSc:For Unit test only")]
        internal MachineObjectDescriptionData(
            string name, 
            AccessLevels accessLevel, 
            string category, 
            IEnumerable<IParameterDescription> descriptions,
            IEnumerable<string> capabilities)
            : this(name, accessLevel, VisibilityLevels.Runtime, category, descriptions, capabilities, string.Empty)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref = "MachineObjectDescriptionData" /> class.
        /// </summary>
        /// <param name = "name">The name.</param>
        /// <param name = "accessLevel">The access level.</param>
        /// <param name = "category">The category.</param>
        /// <param name = "descriptions">The parameter descriptions.</param>
        /// <param name="capabilities">The capabilities of the object.</param>
        public MachineObjectDescriptionData(
            string name, 
            AccessLevels accessLevel,
            VisibilityLevels visibility,
            string category,
            IEnumerable<IParameterDescription> descriptions,
            IEnumerable<string> capabilities,
            string ns )
        {
            // Null or empty names are rejected because the name is the key for description
            // references (GetReference, IsReferenced).
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("invalid name specified");
            }

            if (descriptions == null)
            {
                throw new ArgumentNullException("descriptions");
            }

            if (capabilities == null)
            {
                throw new ArgumentNullException("capabilities");
            }

            // Not null-checked; WriteXml writes null as an empty namespace attribute, so a round
            // trip turns null into an empty string.
            this.ns = ns;
            this.name = name;
            this.visibility = visibility;
            // Category is normalised to empty so the written category attribute is never null.
            this.category = category ?? String.Empty;
            this.accessLevel = accessLevel;

            // Dictionary.Add throws ArgumentException on two descriptions with the same Name and
            // ArgumentNullException on a null Name, so duplicate parameter names fail
            // construction.
            foreach (var description in descriptions)
            {
                parameterDescriptions.Add(description.Name, description);
            }

            // Capabilities are copied as given, duplicates included; HasCapability only tests
            // membership, so duplicates are harmless there.
            this.capabilities.AddRange(capabilities);
        }

        /// <summary>
        /// Leaves name null and the defaults in place; ReadXml is expected to fill the instance
        /// afterwards.
        /// </summary>
        internal MachineObjectDescriptionData()
        {
        }

        #region IMachineObjectDescriptionData Members

        /// <summary>
        /// Gets the name of the described machine object
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        string IParameterDescriptionContainer.DescriptionName
        {
            get { return Name; }
        }

        #region AccessLevels

        /// <summary>
        /// Gets the access Level of that object. This defines who has the right to see this object and
        /// its behaviour.
        /// </summary>
        public AccessLevels AccessLevel
        {
            get { return accessLevel; }
        }

        /// <summary>
        /// Gets the visibility of this object.
        /// This is optional, if object is browsable. it should be defined in macine.xml
        /// </summary>
        public VisibilityLevels Visibility
        {
            get { return visibility; }
        }
        /// <summary>
        /// Gets the namespace for which object belong
        /// This is optional, if it is not defined
        /// it has default namespace which is specified
        /// In XmlSerialization.PalPlusApiNamespace.
        /// </summary>
        public string Namespace
        {
            get { return ns; }
        }
        #endregion

        public IMachineObjectData CreateUpdateObject(MachineObjectReference reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            // An update object has to target exactly one object, so description and capability
            // references are refused.
            if (!reference.IsUniqueReference)
            {
                throw new PalInvalidResourceException(
                    "The specified MachineObjectReference object need to have a unique ID for the object to be created.");
            }

            // The update object starts with no parameters and no children; callers add only the
            // values they want to change.
            return new MachineObjectData(this, reference.ObjectId, reference.ObjectName, new IParameter[0],
                                         new MachineObjectReference[0], null, null, false);
        }

        /// <summary>
        /// Checks if the role given to this method has right to work with this object.
        /// </summary>
        /// <param name="userRole">The user role.</param>
        /// <returns>
        ///   true if the role has the right to access this object.
        /// </returns>
        public bool HasPermission(AccessLevels userRole)
        {
            // Every requested bit must be granted. With an access level of Admin|User, a role of
            // User gives true, while Admin|SuperVisor gives false because SuperVisor is missing. A
            // role of 0 always gives true.
            return (accessLevel & userRole) == userRole;
        }

        /// <summary>
        /// Creates a reference to objects from this description.
        /// </summary>
        /// <returns>A MachineObjectReference to this description.</returns>
        public MachineObjectReference GetReference()
        {
            return MachineObjectReference.FromDescription(name);
        }

        /// <summary>
        /// Tests if the given reference references an object described by this description.
        /// </summary>
        /// <param name="reference">An object reference to check.</param>
        /// <returns>
        /// True if the reference references an object that this description describes.
        /// </returns>
        public bool IsReferenced(MachineObjectReference reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }

            // Unique and object references point at instances, not at a description, so they never
            // match here, even when their description name is equal.
            if (reference.IsUniqueReference || reference.IsObjectReference)
            {
                return false;
            }

            if (reference.IsCapabilityReference)
            {
                // A capability reference matches every description that lists the capability, so
                // several descriptions can match one reference.
                return Capabilities.Contains(reference.CapabilityName);
            }

            // Ordinal, case-sensitive comparison of the description name.
            return Name.Equals(reference.DescriptionName);
        }

        /// <summary>
        /// Checks if the describes object has a namend capability.
        /// </summary>
        /// <param name="capabilityName">Name of the capability.</param>
        /// <returns>True if the described object has the capability.</returns>
        public bool HasCapability(string capabilityName)
        {
            return capabilities.Contains(capabilityName);
        }
        #endregion Methods

        #region IMachineObjectDescriptionData Members

        /// <summary>
        /// Gets the category of this description group.
        /// This can be used for organizing the description in groups.
        /// </summary>
        /// <value><c>string.Empty</c> or a category name.</value>
        public string Category
        {
            // Guards against a null category left by the parameterless constructor before ReadXml
            // has run.
            get { return category ?? String.Empty; }
        }

        /// <summary>
        /// Gets the translated display name of the description, or its name if no translation exists.
        /// </summary>
        public string GetDisplayName()
        {
            return ModelTranslations.ResolveText(Telbezo.Palplus.Resources.CoreMachineObjectResources.ResourceManager, name, null, "DisplayName") ?? name;
        }

        /// <summary>
        /// Gets a collection of the available parameter descriptions
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get { return parameterDescriptions.Values; }
        }

        /// <summary>
        /// Gets the amount of parameter within this description.
        /// </summary>
        /// <value>The amount of parameters.</value>
        public int ParameterCount
        {
            get { return parameterDescriptions.Count; }
        }

        /// <summary>
        ///   Gets the Parameter Description element for the passed name.
        /// </summary>
        /// <param name = "parameterName">Name of the parameter to get the Description for</param>
        /// <returns>
        ///   The Parameter Description element for the passed name.
        /// </returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            CheckParameter(parameterName);
            // CheckParameter has already thrown for a missing name, so the indexer cannot throw
            // KeyNotFoundException here.
            return parameterDescriptions[parameterName];
        }

        /// <summary>
        /// Gets the parameter description.
        /// </summary>
        /// <typeparam name="T">The actual type of the value of the parameter.</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// The requested ParameterDescription as <see cref="IParameterDescription&lt;T&gt; "/>
        /// </returns>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // The value type must equal T exactly; a base or derived type is rejected with
            // PalInvalidResourceException.
            CheckParameter(parameterName, typeof(T));

            // Because the type was checked first, a null result only appears if the stored
            // description does not implement the generic interface for that type.
            return parameterDescriptions[parameterName] as IParameterDescription<T>;
        }

        /// <summary>
        /// Gets the capabilities of a machine object.
        /// </summary>
        public IEnumerable<string> Capabilities
        {
            get { return capabilities; }
        }
        /// <summary>
        /// Determines whether this description describes the parameter with the specified name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// 	<c>true</c> if this instance has the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool HasParameter(string parameterName)
        {
            return parameterDescriptions.ContainsKey(parameterName);
        }

        #endregion

        private void CheckParameter(string parameterName)
        {
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        private void CheckParameter(string parameterName, Type type)
        {
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // The non-generic lookup repeats the name checks, which have already passed at this
            // point.
            if (GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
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
            var sb = new StringBuilder();

            sb.Append("[MachineObjectDescriptionData: ");
            sb.Append("name=");
            sb.Append(name);
            sb.Append(", parameterDescriptions=");
            sb.Append(parameterDescriptions.Count);
            sb.Append(']');

            return sb.ToString();
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // An empty root element is accepted as-is, and the instance keeps its constructor
            // defaults and a null name.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            // The root name is remembered so that the skip loop below can find the matching end
            // element.
            string currentNodeName = reader.IsStartElement() ? reader.Name : string.Empty;

            if (string.Empty.Equals(currentNodeName))
            {
                throw new
                    XmlException("xml-reader not positioned on root-node.");
            }

            // Read the attributes
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing attribute name");
            }

            // Name and category are required; a document without them throws instead of yielding a
            // half-filled description.
            name = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("category"))
            {
                throw new XmlException("missing attribute category");
            }

            category = reader.ReadContentAsString();


            // access level is optional
            if (reader.MoveToAttribute("accessLevel"))
            {
                // The integer is cast without a range check, so any flag combination, including
                // unknown bits, is taken over.
                accessLevel = (AccessLevels)reader.ReadContentAsInt();
            }


            // visibility is optional
            if (reader.MoveToAttribute("visibility"))
            {
                visibility = (VisibilityLevels)reader.ReadContentAsInt();
            }

            //get name space if exist reads it or set it to default one
            if (reader.MoveToAttribute("namespace"))
            {
                // Without a namespace attribute, ns keeps its field default of an empty string.
                ns = reader.ReadContentAsString();
            }


            // The reader must return from the attribute to the element before Read can move on to
            // the child nodes.
            reader.MoveToElement();

            reader.Read();

            // read the parameter descriptions and the capabilities.
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "ParameterDescriptions")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.Read();

                    if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ParameterDescriptions")
                    {
                        while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ParameterDescriptions")
                        {
                            if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("ParameterDescription"))
                            {
                                throw new XmlException("Expected ParameterDescription element");
                            }

                            // The serializer must leave the reader after the element it consumed,
                            // or this loop never advances.
                            IParameterDescription description = ParameterDescriptionXmlSerializer.ReadXml(reader);
                            // Duplicate parameter names in the XML throw ArgumentException from
                            // Dictionary.Add.
                            parameterDescriptions.Add(description.Name, description);
                        }
                    }
                }

                // Steps past the ParameterDescriptions end element, or past the empty element
                // itself.
                reader.Read();

                // Capabilities are only read when they follow ParameterDescriptions, which matches
                // the order WriteXml produces.
                if (reader.NodeType != XmlNodeType.EndElement && reader.Name.Equals("Capabilities"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();

                        while (reader.NodeType != XmlNodeType.EndElement && reader.Name.Equals("Capability"))
                        {
                            if (!reader.MoveToAttribute("name"))
                            {
                                throw new XmlException("missing attribute capapility");
                            }

                            // The reader is still on the name attribute here; Read moves on to the
                            // next sibling Capability.
                            capabilities.Add(reader.ReadContentAsString());
                            reader.Read();
                        }
                    }

                    reader.Read();
                }
            }

            // hop over unknown elements
            while (reader.Name != currentNodeName)
            {
                if (!reader.Read())
                {
                    throw new XmlException("unexpected xml-structure!");
                }
            }

            // read over the end element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // write the required attributes
            writer.WriteStartAttribute("name");
            writer.WriteValue(name);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("category");
            writer.WriteValue(category);
            writer.WriteEndAttribute();

            // Levels are written as integers, which is the form ReadXml parses back with
            // ReadContentAsInt.
            writer.WriteStartAttribute("accessLevel");
            writer.WriteValue((int)AccessLevel);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("visibility");
            writer.WriteValue((int)visibility);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("namespace");
            writer.WriteValue(ns ?? String.Empty);
            writer.WriteEndAttribute();
            // write the PropertyDescriptions
            writer.WriteStartElement("ParameterDescriptions");

            // Dictionary value order is not guaranteed, so the order of the written parameters can
            // differ from the order they were added.
            foreach (var description in ParameterDescriptions)
            {
                ParameterDescriptionXmlSerializer.WriteXml(writer, description);
            }

            writer.WriteEndElement();

            writer.WriteStartElement("Capabilities");
            foreach (string capability in capabilities)
            {
                writer.WriteStartElement("Capability");
                writer.WriteStartAttribute("name");
                writer.WriteValue(capability);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // clone the object element by serializing / deserializing it's content
            MemoryStream ms = new MemoryStream();
            // The copy goes through WriteXml and ReadXml, so only state those methods carry over
            // survives the clone, and the parameter descriptions are new instances.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(ms, this);
            ms.Position = 0;
            return serializer.Deserialize(ms);
        }

        #region Schema

        /// <summary>
        /// Generates the schema for this type.
        /// </summary>
        /// <param name="schemaSet">The schema set in which the generated schema is included.</param>
        /// <returns></returns>
        public static XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
        {
            // The base schema is added only if no schema with its namespace is present yet, so
            // several types providing schemas do not add it twice.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespace).Count == 0)
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            return new XmlQualifiedName("MachineObjectDescriptionType", XmlSerialization.PalPlusApiNamespace);
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // GetSchema returns null because the schema comes from GenerateSchema through
            // XmlSchemaProvider.
            return null;
        }

        #endregion
    }
}
