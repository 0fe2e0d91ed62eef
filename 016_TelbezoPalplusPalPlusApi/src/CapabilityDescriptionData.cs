/*
 * Holds one capability's parameter descriptions, keyed by name, together with the names of the
 * capabilities it directly builds on, and answers lookup and inheritance queries over them.
 * Parameter lookups go through CheckParameter. It rejects an empty name, an unknown name and, in
 * the generic form, a mismatched value type before the dictionary is indexed. Instances are filled
 * either by the public constructor or by ReadXml, which reads the attributes, the
 * ParameterDescriptions element and the InheritsFrom element in the same order WriteXml emits
 * them. Inheritance queries look only at the direct list and never follow parents of parents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi {

    /// <summary>
    /// Implementation of <see cref="ICapabilityDescriptionData"/>
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "CapabilityDescription", Namespace = XmlSerialization.PalPlusApiNamespace)]
    public class CapabilityDescriptionData : ICapabilityDescriptionData, IParameterDescriptionContainer, IXmlSerializable {

        /// <summary>
        /// Keyed by each description's Name, so two descriptions with the same name make
        /// Dictionary.Add throw ArgumentException, both in the constructor and in ReadXml.
        /// </summary>
        private readonly Dictionary<string, IParameterDescription> parameterDescriptions = new Dictionary<string, IParameterDescription>();
        /// <summary>
        /// Only direct parents, kept in the given order; duplicate names are not removed.
        /// </summary>
        private readonly List<string> inheritedCapabilities = new List<string>();

        private string name;
        private string ns;
        /// <summary>
        /// Basic unless the constructor or a "visibility" attribute in ReadXml overwrites it.
        /// </summary>
        private VisibilityLevels visibility = VisibilityLevels.Basic;

        internal CapabilityDescriptionData() {
        }

        /// <summary>
        /// Chains to the full constructor with Basic and Advanced visibility combined and an empty
        /// namespace.
        /// </summary>
        [Obsolete("JDo:For Testing only!")]
        public CapabilityDescriptionData(string name, IEnumerable<string> basedOn, IEnumerable<IParameterDescription> parameters)
            : this(name, basedOn, parameters, VisibilityLevels.Basic | VisibilityLevels.Advanced, String.Empty) {
        }

        /// <summary>
        /// name must not be null; ns may be null, and WriteXml then writes it as empty. A null
        /// parameters sequence and null items inside it are skipped.
        /// </summary>
        public CapabilityDescriptionData(string name, IEnumerable<string> basedOn, IEnumerable<IParameterDescription> parameters, VisibilityLevels visibility, string ns) {
            if (name == null) {
                throw new ArgumentNullException("name");
            }

            this.name = name;
            this.ns = ns;
            this.visibility = visibility;

            if (parameters != null) {
                foreach (var item in parameters) {
                    if (item != null) {
                        parameterDescriptions.Add(item.Name, item);
                    }
                }
            }

            // basedOn must not be null, since List.AddRange throws ArgumentNullException for a
            // null sequence.
            inheritedCapabilities.AddRange(basedOn);
        }

        #region ICapabilityDescriptionData Members
        /// <see cref="IParameterDescriptionCollection.ParameterDescriptions"/>
        public IEnumerable<IParameterDescription> ParameterDescriptions {
            // A live view of the dictionary values; the order of the descriptions is not defined
            // by the dictionary.
            get { return parameterDescriptions.Values; }
        }

        /// Number of parameter-descriptions
        public int ParameterCount {
            get { return parameterDescriptions.Count; }
        }

        /// Visibility of capability
        public VisibilityLevels Visibility {
            get { return visibility; }
        }

        /// <see cref="IParameterDescriptionCollection.GetParameterDescription"/>
        public IParameterDescription GetParameterDescription(string parameterName) {
            // The check runs first, so a missing name surfaces as PalResourceNotAvailableException
            // rather than the dictionary's KeyNotFoundException.
            CheckParameter(parameterName);

            return parameterDescriptions[parameterName];
        }

        /// <see cref="IParameterDescriptionCollection.GetParameterDescription{T}"/>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T> {
            // Requires an exact type match. For example, T = int succeeds only when ValueType is
            // typeof(int). The 'as' cast still yields null if the stored description does not
            // implement IParameterDescription<T>.
            CheckParameter(parameterName, typeof(T));

            return parameterDescriptions[parameterName] as IParameterDescription<T>;
        }

        /// <see cref="IParameterDescriptionCollection.HasParameter"/>
        public bool HasParameter(string parameterName) {
            // Passing null makes Dictionary.ContainsKey throw ArgumentNullException; the
            // CheckParameter overloads screen null out before calling this.
            return parameterDescriptions.ContainsKey(parameterName);
        }

        private void CheckParameter(string parameterName) {
            // Null and "" are rejected with ArgumentException before any dictionary access.
            if (String.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName)) {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        private void CheckParameter(string parameterName, Type type) {
            if (String.IsNullOrEmpty(parameterName)) {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName)) {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // Compares Type objects by identity, so a derived type or a nullable form of the type
            // does not count as a match. GetParameterDescription repeats the two checks above
            // before returning the description.
            if (GetParameterDescription(parameterName).ValueType != type) {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        /// <see cref="ICapabilityDescriptionData.Name"/>
        public string Name {
            get { return name; }
        }

        public string Namespace {
            get { return ns; }
        }

        /// <see cref="ICapabilityDescriptionData.InheritedCapabilities"/>
        public IEnumerable<string> InheritedCapabilities {
            get { return inheritedCapabilities; }
        }

        /// <see cref="ICapabilityDescriptionData.GetReference"/>
        public MachineObjectReference GetReference() {
            // The reference is built from the name alone; ns does not take part.
            return MachineObjectReference.FromCapability(name);
        }

        /// <see cref="ICapabilityDescriptionData.InheritsFrom(string)"/>
        public bool InheritsFrom(string capabilityName) {
            if (capabilityName == null) {
                throw new ArgumentNullException("capabilityName");
            }

            // Uses default case-sensitive string equality on direct parents only. For example,
            // with inheritedCapabilities = ["A"], InheritsFrom("B") is false even if A itself
            // inherits from B.
            return inheritedCapabilities.Contains(capabilityName);
        }

        /// <see cref="ICapabilityDescriptionData.InheritsFrom(ICapabilityDescriptionData)"/>
        public bool InheritsFrom(ICapabilityDescriptionData capabilityDescription) {
            if (capabilityDescription == null) {
                throw new ArgumentNullException("capabilityDescription");
            }
            return InheritsFrom(capabilityDescription.Name);
        }

        /// <see cref="ICapabilityDescriptionData.Implements(string)"/>
        public bool Implements(string capabilityName) {
            if (capabilityName == null) {
                throw new ArgumentNullException("capabilityName");
            }
            // A capability implements itself as well as its direct parents. For example, with name
            // "X" and inheritedCapabilities ["A"], both Implements("X") and Implements("A") return
            // true.
            return name == capabilityName || InheritsFrom(capabilityName);
        }

        /// <see cref="ICapabilityDescriptionData.Implements(ICapabilityDescriptionData)"/>
        public bool Implements(ICapabilityDescriptionData capabilityDescription) {
            if (capabilityDescription == null) {
                throw new ArgumentNullException("capabilityDescription");
            }

            // Compares by name only; two descriptions with equal names but different namespaces
            // count as the same.
            return name == capabilityDescription.Name || InheritsFrom(capabilityDescription);
        }

        /// <see cref="ICapabilityDescriptionData.ImplementedBy"/>
        public bool ImplementedBy(IMachineObjectDescriptionData machineObjectDescription) {
            if (machineObjectDescription == null) {
                throw new ArgumentNullException("machineObjectDescription");
            }
            // The answer comes entirely from the machine object's own capability list, looked up
            // by this capability's name.
            return machineObjectDescription.HasCapability(name);
        }
        #endregion

        #region IParameterDescriptionContainer Members
        string IParameterDescriptionContainer.DescriptionName {
            get { return Name; }
        }
        #endregion


        /// <see cref="Object.ToString()"/>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[CapabilityDescriptionData: name=");
            sb.Append(Name);
            sb.Append("]");
            return sb.ToString();
        }


        #region XmlSerialization

        /// XML-Serialization Interface
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "[JDo:]")]
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet) {
            // The API schema is added on every call, while the base schema is added only when the
            // set holds no schema for the base namespace yet.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespace).Count == 0) {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            // Names the schema type that XmlSerializer uses for this class, as declared by the
            // XmlSchemaProvider attribute.
            return new XmlQualifiedName("CapabilityDescriptionType", XmlSerialization.PalPlusApiNamespace);
        }

        void IXmlSerializable.ReadXml(XmlReader reader) {
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }

            // The reader must sit on the CapabilityDescription start tag itself, not on whitespace
            // or an attribute.
            if (reader.NodeType != XmlNodeType.Element) {
                throw new XmlException("Invalid no type, expected Element");
            }

            if (reader.Name != "CapabilityDescription") {
                throw new XmlException("Reader not positioned at a CapabilityDescription element.");
            }

            // name is the only required attribute; visibility and namespace keep their current
            // values when absent.
            if (!reader.MoveToAttribute("name")) {
                throw new XmlException("missing name attribute");
            }
            name = reader.ReadContentAsString();

            if (reader.MoveToAttribute("visibility")) {
                // The integer is cast without a range check, mirroring the (int) cast that
                // WriteXml writes.
                visibility = (VisibilityLevels)reader.ReadContentAsInt();
            }

            if (reader.MoveToAttribute("namespace")) {
                ns = reader.ReadContentAsString();
            }

            // Moves back from the last attribute to the element, so IsEmptyElement and
            // ReadToDescendant act on the element itself.
            reader.MoveToElement();

            if (!reader.IsEmptyElement) {

                // Once the element has content, a ParameterDescriptions child is mandatory.
                if (!reader.ReadToDescendant("ParameterDescriptions")) {
                    throw new XmlException("Missing ParameterDescriptions element.");
                }

                if (!reader.IsEmptyElement) {
                    // Steps onto the first child. The loop relies on
                    // ParameterDescriptionXmlSerializer.ReadXml consuming one whole description
                    // per call, so that it ends on the ParameterDescriptions end tag.
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement) {
                        var description = ParameterDescriptionXmlSerializer.ReadXml(reader);
                        parameterDescriptions.Add(description.Name, description);
                    }
                }
                // Because ReadToFollowing searches forward, InheritsFrom is optional; when it is
                // absent, the reader ends up at the end of the stream.
                if (reader.ReadToFollowing("InheritsFrom")) {
                    if (!reader.IsEmptyElement) {
                        // ReadElementContentAsString consumes each Capability element and
                        // advances. IsStartElement then skips whitespace and tests whether the
                        // next tag is another Capability, so the loop stops at the InheritsFrom
                        // end tag.
                        for (var hasChild = reader.ReadToDescendant("Capability"); hasChild; hasChild = reader.IsStartElement("Capability")) {
                            inheritedCapabilities.Add(reader.ReadElementContentAsString());
                        }
                    }
                    // Steps past the InheritsFrom end tag, or past the element itself when it is
                    // empty.
                    reader.Read();
                }
                // Skips any remaining nodes up to the CapabilityDescription end tag and throws if
                // the input ends first.
                while (reader.Name != "CapabilityDescription") {
                    if (!reader.Read()) {
                        throw new XmlException("unexpected xml-structure!");
                    }
                }
            }
            // Consumes the closing tag, so the caller's reader is left just after this element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// The writer is already inside the root element, so attributes are written first; XML
        /// requires them before any child element.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            if (writer == null) {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartAttribute("name");
            writer.WriteValue(name);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("visibility");
            writer.WriteValue((int)visibility);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("namespace");
            writer.WriteValue(ns ?? String.Empty);
            writer.WriteEndAttribute();

            // Both container elements are written even when empty, which matches ReadXml treating
            // ParameterDescriptions as mandatory.
            writer.WriteStartElement("ParameterDescriptions");
            foreach (var description in parameterDescriptions.Values) {
                ParameterDescriptionXmlSerializer.WriteXml(writer, description);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("InheritsFrom");
            foreach (string capability in inheritedCapabilities) {
                writer.WriteStartElement("Capability");
                writer.WriteValue(capability);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public XmlSchema GetSchema() {
            // The schema is supplied through GenerateSchema via the XmlSchemaProvider attribute
            // instead of this method.
            return null;
        }


        #endregion
    }
}
