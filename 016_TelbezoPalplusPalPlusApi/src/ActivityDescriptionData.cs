namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// This class defines a description for an <see cref="ActivityData"/> instance. An instance on this
    /// class defines all aspects of an activity, i.e. the required access level and all parameters being 
    /// used: <see cref="ActivityDescriptionData"/>.
    /// It also acts as a factory for creating new runtime instances of the activity, 
    /// i.e. instances of type <see cref="ActivityData"/>.
    /// </summary>
    [XmlRoot("ActivityDescription", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class ActivityDescriptionData : IActivityDescriptionData, IParameterDescriptionContainer, IXmlSerializable
    {
        /// <summary>
        /// Both of these are written as XML attributes, and ReadXml expects "name" to be present.
        /// </summary>
        private string name;
        /// <summary>
        /// This starts out empty rather than null, so an instance built for deserialization still
        /// writes a namespace attribute even when the XML had none.
        /// </summary>
        private string ns = string.Empty;
        /// <summary>
        /// Only input parameters go here. When reading XML, a description flagged with
        /// ParameterAttributes.Output is sent to outputParameterDescriptions instead.
        /// </summary>
        private readonly List<IParameterDescription> parameterDescriptions = new List<IParameterDescription>();
        private readonly List<IParameterDescription> outputParameterDescriptions = new List<IParameterDescription>();
        private readonly List<string> capabilities = new List<string>();
        private ActivityCharacteristics characteristics;
        /// <summary>
        /// These defaults stay in place when the XML leaves out the matching attribute, because
        /// ReadXml only overwrites them if the attribute is there.
        /// </summary>
        private AccessLevels accessLevel = AccessLevels.All;
        private VisibilityLevels visibility = VisibilityLevels.Visible;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="activityName">the name of the new activity</param>
        /// <param name="accessLevel">the <see cref="AccessLevels"/> required to execute instances of this type</param>
        /// <param name="visibility">the <see cref="VisibilityLevels"/> of this instance</param>
        /// <param name="characteristics">the <see cref="ActivityCharacteristics"/> of this instance</param>
        /// <param name="parameterDescriptions">the <see cref="IParameterDescription">instances</see> to be used by this activity</param>
        /// <param name="resultParameterDescriptions">the <see cref="IParameterDescription">instances</see> used for result from this activity</param>
        /// <param name="capabilities">the capabilities required for this activity</param>
        /// <param name="ns">the namespace to use for generating the xsd</param>
        public ActivityDescriptionData(
                    string activityName,
                    AccessLevels accessLevel,
                    VisibilityLevels visibility,
                    ActivityCharacteristics characteristics,
                    IEnumerable<IParameterDescription> parameterDescriptions,
                    IEnumerable<IParameterDescription> resultParameterDescriptions,
                    IEnumerable<string> capabilities,
                    string ns)
        {
            // The ns argument is not checked, so it may be null. WriteXml writes an empty string
            // in that case.
            if (activityName == null)
            {
                throw new ArgumentNullException("activityName");
            }

            if (parameterDescriptions == null)
            {
                throw new ArgumentNullException("parameterDescriptions");
            }

            if (capabilities == null)
            {
                throw new ArgumentNullException("capabilities");
            }

            this.ns = ns;

            this.name = activityName;
            this.accessLevel = accessLevel;

            // The input sequences are copied into lists this instance owns. Later changes to the
            // caller's collections do not show up here.
            this.parameterDescriptions.AddRange(parameterDescriptions);

            this.capabilities.AddRange(capabilities);

            this.visibility = visibility;
            this.characteristics = characteristics;

            // A null result list is allowed and means the activity has no output, so HasOutput is
            // false.
            if (resultParameterDescriptions != null)
            {
                this.outputParameterDescriptions.AddRange(resultParameterDescriptions);
            }
        }

        [Obsolete("AbC:For testing only")]
        public ActivityDescriptionData(
            string activityName,
            AccessLevels accessLevel,
            string description,
            IEnumerable<IParameterDescription> parameterDescriptions,
            IEnumerable<string> capabilities)
            : this(activityName, accessLevel, VisibilityLevels.Visible, ActivityCharacteristics.Default, parameterDescriptions, null, capabilities, string.Empty)
        {
            // empty
        }

        [Obsolete("DeFg:For testing/mocking only")]
        public ActivityDescriptionData(
                    string activityName,
                    AccessLevels accessLevel,
                    VisibilityLevels visibility,
                    string description,
                    IEnumerable<IParameterDescription> parameterDescriptions,
                    IEnumerable<string> capabilities)
            : this(activityName, accessLevel, visibility, ActivityCharacteristics.Default, parameterDescriptions, null, capabilities, string.Empty)
        {
            // empty
        }

        [Obsolete("DeFg:For testing/mocking only")]
        public ActivityDescriptionData(
                    string activityName,
                    AccessLevels accessLevel,
                    VisibilityLevels visibility,
                    IEnumerable<IParameterDescription> parameterDescriptions,
                    IEnumerable<IParameterDescription> resultParameterDescriptions,
                    IEnumerable<string> capabilities)
            : this(activityName, accessLevel, visibility, ActivityCharacteristics.Default, parameterDescriptions, resultParameterDescriptions, capabilities, string.Empty)
        {
            // empty
        }

        /// <summary>
        /// This is used only by deserialization. ReadXml fills the fields afterwards, and until
        /// then the name is null.
        /// </summary>
        internal ActivityDescriptionData()
        {
            // 4 serialization
        }

        /// <summary>
        /// Gets the name of this activity.
        /// </summary>
        public string ActivityName
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets a value indicating whether activities create by this description return a result on execution or not.
        /// </summary>
        public bool HasOutput
        {
            get { return this.outputParameterDescriptions.Count > 0; }
        }

        /// <summary>
        /// Gets 'AccessLevels', which are the required <see cref="AccessLevels"/> associated with this type
        /// of activity. To execute the activity use "HasPermission(p).."
        /// </summary>
        public AccessLevels AccessLevel
        {
            get
            {
                return this.accessLevel;
            }
        }

        /// <summary>
        /// Gets the visibility <see cref="VisibilityLevels"/> associated with this type of <see cref="ActivityData"/>.
        /// </summary>
        public VisibilityLevels Visibility
        {
            get
            {
                return this.visibility;
            }
        }

        /// <summary>
        /// Gets the current namespace this instance.
        /// </summary>
        public string Namespace
        {
            get { return this.ns; }
        }
        
        /// <summary>
        /// Gets a value indicating whether the specified role has the
        /// required access permissions for this activity.
        /// </summary>
        /// <param name="userRole">the role to check for permissions</param>
        /// <returns>true if the specified role has the required access permissions</returns>
        public bool HasPermission(AccessLevels userRole)
        {
            // Every flag set in userRole must also be set in the required level. For example, with
            // required 0b0110, a role of 0b0010 passes and a role of 0b0011 fails. A role of zero
            // always passes.
            return (this.accessLevel & userRole) == userRole;
        }

        /// <summary>
        /// Gets a value indicating whether the specified characteristic is set
        /// </summary>
        /// <param name="characteristic">the characteristic to check</param>
        /// <returns>true if has characteristic</returns>
        public bool HasCharacteristic(ActivityCharacteristics characteristic)
        {
            // True if any one of the given flags is set, not all of them. A characteristic of zero
            // always gives false.
            return (this.characteristics & characteristic) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has the specified parameter.
        /// </summary>
        /// <param name="parameterName">the name of the parameter to check for availability</param>
        /// <returns>true if has parameter; otherwise, false</returns>
        public bool HasParameter(string parameterName)
        {
            // Names are matched case-insensitively with the invariant culture, across both input
            // and output parameters.
            return this.parameterDescriptions.Exists(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0) ||
                this.outputParameterDescriptions.Exists(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <summary>
        /// Gets all input parameter descriptions of this <see cref="IActivityDescriptionData"/>.
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get { return this.parameterDescriptions; }
        }

        /// <summary>
        /// Gets all output parameter descriptions of this <see cref="IActivityDescriptionData"/>.
        /// </summary>
        public IEnumerable<IParameterDescription> OutputParameterDescriptions
        {
            get { return this.outputParameterDescriptions; }
        }

        /// <summary>
        /// Gets the amount of parameters currently used.
        /// </summary>
        public int ParameterCount
        {
            get
            {
                return this.parameterDescriptions.Count;
            }
        }

        /// <summary>
        /// Gets the description for a parameter currently used by this activity.
        /// </summary>
        /// <param name="parameterName">the name of the parameter to be returned</param>
        /// <returns>the parameter description for the parameter specifies</returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            // This throws for a null, empty or unknown name, so in practice the method returns a
            // description and not null.
            this.CheckParameter(parameterName);

            // Inputs are searched first. If an input and an output share a name, ignoring case,
            // the input wins.
            IParameterDescription result = this.parameterDescriptions.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);

            if (result == null)
            {
                result = this.outputParameterDescriptions.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
            }

            return result;
        }

        /// <summary>
        /// Returns a typed parameter description for the specifies parameter name.
        /// </summary>
        /// <typeparam name="T">the type of the parameter</typeparam>
        /// <param name="parameterName">the name of the parameter description to return</param>
        /// <returns>the typed <see cref="IParameterDescription">parameter</see> description</returns>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // The stored ValueType must equal typeof(T) exactly. A derived or assignable type is
            // rejected.
            this.CheckParameter(parameterName, typeof(T));

            IParameterDescription<T> result = this.parameterDescriptions.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0)
                as IParameterDescription<T>;

            if (result == null)
            {
                result = this.outputParameterDescriptions.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0)
                    as IParameterDescription<T>;
            }

            return result;
        }

        /// <summary>
        /// Gets a value indicating whether a specified capability is needed to execute 
        /// activity instances of this type.
        /// The value depends an whether the capability has been added to this instance
        /// on construction (<see cref="IActivityDescriptionData.Capabilities"/>). 
        /// </summary>
        /// <param name="capabilityName">Name of the capability must not be null or empty</param>
        /// <returns>whether an activity of this type is required the specified capability to execute or not</returns>
        public bool HasCapability(string capabilityName)
        {
            // Unlike parameter lookups, this match is ordinal and case-sensitive.
            return this.capabilities.Contains(capabilityName);
        }

        /// <summary>
        /// Gets the list of capabilities required by this activity on execution.
        /// </summary>
        public IEnumerable<string> Capabilities
        {
            get { return this.capabilities; }
        }

        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!this.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        private void CheckParameter(string parameterName, Type type)
        {
            this.CheckParameter(parameterName);

            // This uses the same lookup order as GetParameterDescription, so the type that is
            // checked belongs to the description that will be returned.
            if (this.GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        #region IParameterDescriptionContainer Members
        string IParameterDescriptionContainer.DescriptionName
        {
            get { return this.ActivityName; }
        }
        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            var result = new StringBuilder();

            result.Append("[ActivityDescriptionData: ");
            result.Append("name=");
            result.Append(this.name);
            result.Append(", parameterDescriptions=");
            result.Append(this.parameterDescriptions.Count);
            result.Append(']');

            return result.ToString();
        }

        #region IXmlSerializable Members

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // For an empty element, the reader is only moved past it, and the instance keeps its
            // defaults with a null name.
            if (reader.IsEmptyElement)
            {
                reader.Read();

                return;
            }

            // The root element's name is kept so that the skip loop at the end can find its
            // matching end tag.
            string name = reader.IsStartElement() ? reader.Name : string.Empty;

            if (string.Empty.Equals(name))
            {
                throw new XmlException("xml-reader not positioned on root-node.");
            }

            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing attribute name");
            }

            // The name attribute is required. The other attributes are optional and their defaults
            // are kept when they are absent.
            this.name = reader.ReadContentAsString();

            if (reader.MoveToAttribute("accessLevel"))
            {
                // Enum values are read as plain integers and cast without a range check, matching
                // how WriteXml writes them.
                this.accessLevel = (AccessLevels)reader.ReadContentAsInt();
            }

            if (reader.MoveToAttribute("visibility"))
            {
                this.visibility = (VisibilityLevels)reader.ReadContentAsInt();
            }

            if (reader.MoveToAttribute("characteristics"))
            {
                this.characteristics = (ActivityCharacteristics)reader.ReadContentAsInt();
            }

            if (reader.MoveToAttribute("namespace"))
            {
                this.ns = reader.ReadContentAsString();
            }

            // The reader must go back from the attributes to the element before Read can move on
            // to the child content.
            reader.MoveToElement();
            reader.Read();

            if (reader.NodeType == XmlNodeType.Element && reader.Name == "ParameterDescriptions")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.Read();

                    // Here the reader sits on the first child, or on the end tag if the list holds
                    // only whitespace.
                    if (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ParameterDescriptions")
                    {
                        while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ParameterDescriptions")
                        {
                            if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("ParameterDescription"))
                            {
                                throw new XmlException("Expected ParameterDescription element");
                            }

                            // The serializer is expected to leave the reader after the element it
                            // consumed, otherwise this loop would not move forward.
                            IParameterDescription parameter = ParameterDescriptionXmlSerializer.ReadXml(reader);

                            // WriteXml puts inputs and outputs into one ParameterDescriptions
                            // element, and the Output attribute flag is what separates them again
                            // here.
                            if ((parameter.Attributes & ParameterAttributes.Output) == ParameterAttributes.Output)
                            {
                                this.outputParameterDescriptions.Add(parameter);
                            }
                            else
                            {
                                this.parameterDescriptions.Add(parameter);
                            }
                        }
                    }
                }

                // This steps past the ParameterDescriptions end tag, or past the element itself if
                // it was empty, to reach the sibling Capabilities.
                reader.Read();

                if (reader.NodeType != XmlNodeType.EndElement && reader.Name.Equals("Capabilities"))
                {
                    reader.Read();

                    // An empty Capabilities element, or one that is only whitespace, is skipped
                    // without adding anything.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        while (reader.NodeType != XmlNodeType.EndElement && reader.Name.Equals("Capability"))
                        {
                            if (!reader.MoveToAttribute("name"))
                            {
                                throw new XmlException("missing attribute capapility");
                            }

                            // After the attribute is read, the reader is still on the attributes
                            // of Capability. Read then moves on to the next sibling.
                            this.capabilities.Add(reader.ReadContentAsString());

                            reader.Read();
                        }

                        // This consumes the Capabilities end tag.
                        reader.Read();
                    }
                }
            }

            // Any content that is not recognised is skipped up to the root's end tag. Reaching the
            // end of the document first is treated as an error.
            while (reader.Name != name)
            {
                if (!reader.Read())
                {
                    // as we have reached the end of the document before finding our desired node, abort...
                    throw new XmlException("unexpected xml-structure!");
                }
            }

            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // Attributes must be written before any child element. The serializer has already
            // opened the root element.
            writer.WriteStartAttribute("name");
            writer.WriteValue(this.name);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("accessLevel");
            writer.WriteValue((int)this.accessLevel);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("visibility");
            writer.WriteValue((int)this.visibility);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("characteristics");
            writer.WriteValue((int)this.characteristics);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("namespace");
            // A null namespace is written as an empty string, so ReadXml always finds the
            // attribute.
            writer.WriteValue(this.ns ?? string.Empty);
            writer.WriteEndAttribute();

            // Outputs are written after inputs inside the same element. ReadXml sorts them apart
            // again by the Output flag, so the order between the two groups does not matter when
            // reading.
            writer.WriteStartElement("ParameterDescriptions");
            foreach (IParameterDescription description in this.ParameterDescriptions)
            {
                ParameterDescriptionXmlSerializer.WriteXml(writer, description);
            }

            foreach (IParameterDescription description in this.OutputParameterDescriptions)
            {
                ParameterDescriptionXmlSerializer.WriteXml(writer, description);
            }

            writer.WriteEndElement();

            // This element is always written, even with no capabilities, so ReadXml finds it as
            // the next sibling.
            writer.WriteStartElement("Capabilities");

            foreach (string capability in this.capabilities)
            {
                writer.WriteStartElement("Capability");
                writer.WriteStartAttribute("name");
                writer.WriteValue(capability);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Generates the xml schema to be used by clients.
        /// </summary>
        /// <param name="schemaSet">fill type into schema set</param>
        /// <returns>xml qualified name for serialization of type</returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            // The base schema is added only once, because adding a schema for the same namespace
            // twice would create duplicates in the set.
            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("ActivityDescriptionType", "http://telbezo.ch/pal3/api/v1/");
        }
        #endregion

        #region V1N Activity Creation
        public IActivityData Create()
        {
            // Each call returns a new runtime instance bound to this description.
            return new ActivityData(this);
        }
        #endregion

        #region IXmlSerializable Members


        /// <summary>
        /// Schema information comes from GenerateSchema through XmlSchemaProvider, so this method
        /// is not used.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
