/*
 * Describes one script: its name, display name, kind, the method it belongs to with that method's
 * version and hash, flags about its content and start conditions, its return value type, two
 * parameter lists and its source. The public constructor takes all of this at once and wraps the
 * script text and entry point in a PlainTextScriptSource. The internal constructor gives an empty
 * object that XmlSerializer fills through the explicitly implemented ReadXml. WriteXml emits the
 * scalar values as attributes, then a SampleParameters element, a MethodParameters element and the
 * script source. ReadXml walks that same layout in the same order. Method name, version, hash and
 * the four flags stay settable after construction, and the other values do not.
 */
namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
    using SampleLibrary;
    using Base;

    /// <summary>
    /// Holds the information about a script
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot("ScriptType", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class ScriptData : IXmlSerializable
    {
        /// <summary>
        /// Both lists are created along with the object, so they are never null, even after the
        /// internal constructor. The constructor and ReadXml only append to them.
        /// </summary>
        private readonly List<IScriptParameter> sampleParameters = new List<IScriptParameter>();
        private readonly List<IScriptParameter> methodParameters = new List<IScriptParameter>();
        private string scriptName;
        private string displayName;
        private ScriptKind scriptKind;
        private bool isLocalScript;
        private string methodName;
        private string methodVersion;
        private string methodHash;
        private ScriptReturnValueType returnValueType;
        private bool containsOnlyMethod;
        private bool containsOnlyMethodHash;
        private bool hasToWaitForChromatographBeforeStart;
        private bool hasToWaitForCdsBeforeStart;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the ScriptData class.
        /// </summary>
        /// <param name="scriptName">Name of the script.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="scriptKind">Kind of the script.</param>
        /// <param name="script">The script.</param>
        /// <param name="scriptEntryPoint">The script entry point.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="methodVersion">The method version.</param>
        /// <param name="methodHash">The method hash.</param>
        /// <param name="sampleParametersCollection">The parameters collection.</param>
        /// <param name="methodParametersCollection">The method parameters.</param>
        /// <param name="containsOnlyMethod">flag that indicates if sample script only consist of Method()</param>
        /// <param name="containsOnlyMethodHash">flag that indicates if sample script only consist of Method(_methodHash)</param>
        /// <param name="hasToWaitForChromatographBeforeStart">flag that indicates if sample script always waits for Chromatograph to be ready</param>
        /// <param name="hasToWaitForCdsBeforeStart">flag that indicates if sample script always waits for the CDS to be ready</param>
        /// <param name="returnValueType">The return value type.</param>
        public ScriptData(string scriptName, string displayName, ScriptKind scriptKind, string script, string scriptEntryPoint, string methodName, string methodVersion, string methodHash, IEnumerable<IScriptParameter> sampleParametersCollection, IEnumerable<IScriptParameter> methodParametersCollection, bool containsOnlyMethod, bool containsOnlyMethodHash, bool hasToWaitForChromatographBeforeStart, bool hasToWaitForCdsBeforeStart, ScriptReturnValueType returnValueType)
        {
            this.scriptName = scriptName;
            this.displayName = displayName;
            this.scriptKind = scriptKind;
            this.methodName = methodName;
            this.methodVersion = methodVersion;
            this.methodHash = methodHash;
            this.containsOnlyMethod = containsOnlyMethod;
            this.containsOnlyMethodHash = containsOnlyMethodHash;
            this.hasToWaitForChromatographBeforeStart = hasToWaitForChromatographBeforeStart;
            this.hasToWaitForCdsBeforeStart = hasToWaitForCdsBeforeStart;
            this.returnValueType = returnValueType;
            // The script text and entry point are not kept as fields. They are reachable only
            // through ScriptSource.
            this.ScriptSource = new PlainTextScriptSource(script, scriptEntryPoint);

            // AddRange enumerates each sequence once, here. A lazy sequence is therefore
            // materialized now, and later changes to it do not reach this object. A null
            // collection makes AddRange throw ArgumentNullException.
            this.sampleParameters.AddRange(sampleParametersCollection);
            this.methodParameters.AddRange(methodParametersCollection);
        }

        /// <summary>
        /// Placeholder for deserialization
        /// </summary>
        internal ScriptData() 
        {
        }

        #endregion


        #region Properties

        public string ScriptName
        {
            get
            {
                return this.scriptName;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        public ScriptKind ScriptKind
        {
            get
            {
                return this.scriptKind;
            }
        }

        public bool IsLocalScript
        {
            get
            {
                return this.isLocalScript;
            }
        }

        public string MethodName
        {
            get
            {
                return this.methodName;
            }

            set { this.methodName = value; }
        }

        public string MethodVersion
        {
            get
            {
                return this.methodVersion;
            }

            set { this.methodVersion = value; }
        }

        public string MethodHash
        {
            get
            {
                return this.methodHash;
            }

            set { this.methodHash = value; }
        }

        public bool ContainsOnlyMethod
        {
            get
            {
                return this.containsOnlyMethod;
            }

            set { this.containsOnlyMethod = value; }
        }

        public bool ContainsOnlyMethodHash
        {
            get
            {
                return this.containsOnlyMethodHash;
            }

            set { this.containsOnlyMethodHash = value; }
        }

        public bool HasToWaitForChromatographBeforeStart
        {
            get
            {
                return this.hasToWaitForChromatographBeforeStart;
            }
            set
            {
                this.hasToWaitForChromatographBeforeStart = value;
            }
        }

        public bool HasToWaitForCdsBeforeStart
        {
            get
            {
                return this.hasToWaitForCdsBeforeStart;
            }
            set
            {
                this.hasToWaitForCdsBeforeStart = value;
            }
        }

        public IEnumerable<IScriptParameter> SampleParameters
        {
            get
            {
                return this.sampleParameters;
            }
        }

        public IEnumerable<IScriptParameter> MethodParameters
        {
            get
            {
                return this.methodParameters;
            }
        }

        public ScriptReturnValueType ReturnValueType
        {
            get
            {
                return this.returnValueType;
            }
        }

        /// <summary>
        /// Set by the public constructor and by ReadXml. It stays null for an instance read from an
        /// element without content.
        /// </summary>
        public IScriptSource ScriptSource
        {
            get; private set;
        }

        #endregion

        /// <summary>
        /// Registers the API schema, and registers the base schema only when the set holds none for
        /// the base namespace yet. Then names ScriptType in the API namespace as this class's
        /// schema type.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(Base.XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            return new XmlQualifiedName("ScriptType", Base.XmlSerialization.PalPlusApiNamespace);
        }

        public XmlSchema GetSchema()
        {
             throw new NotImplementedException();
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IXmlSerializable.
        /// Reads attributes by name, and all of them are required except methodVersion, which stays
        /// null when absent on an object from the internal constructor.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");

            if (!reader.MoveToAttribute("scriptName"))
            {
                throw new XmlException("Missing scriptName attribute.");
            }

            this.scriptName = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("displayName"))
            {
                throw new XmlException("Missing displayName attribute");
            }

            this.displayName = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("scriptType"))
            {
                throw new XmlException("Missing scriptType attribute");
            }

            var scriptType = reader.ReadContentAsString();

            // The text must equal an enum name exactly, compared ordinally and case-sensitively.
            // For example, "Cycle" gives ScriptKind.Cycle, while "cycle" or any other value throws
            // XmlException quoting it.
            if (string.CompareOrdinal(scriptType, ScriptKind.Sample.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Sample;
            }
            else if (string.CompareOrdinal(scriptType, ScriptKind.Method.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Method;
            }
            else if (string.CompareOrdinal(scriptType, ScriptKind.Cycle.ToString()) == 0)
            {
                this.scriptKind = ScriptKind.Cycle;
            }
            else
            {
                throw new XmlException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Illegal value for scriptType: {0}", scriptType));
            }

            if (!reader.MoveToAttribute("methodName"))
            {
                throw new XmlException("Missing methodName attribute");
            }

            this.methodName = reader.ReadContentAsString();

            if (reader.MoveToAttribute("methodVersion"))
            {
                this.methodVersion = reader.ReadContentAsString();
            }

            if (!reader.MoveToAttribute("methodHash"))
            {
                throw new XmlException("Missing methodHash attribute");
            }

            this.methodHash = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("returnValueTypeName"))
            {
                throw new XmlException("Missing returnValueTypeName attribute");
            }
            
            // WriteXml writes GetScriptText() when there is a return value and an empty string
            // otherwise, so Create receives one of those two forms.
            var scriptTextType = reader.ReadContentAsString();
            this.returnValueType = ScriptReturnValueType.Create(scriptTextType);

            if (!reader.MoveToAttribute("containsOnlyMethod"))
            {
                throw new XmlException("Missing containsOnlyMethod attribute");
            }

            this.containsOnlyMethod = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("containsOnlyMethodHash"))
            {
                throw new XmlException("Missing containsOnlyMethodHash attribute");
            }

            this.containsOnlyMethodHash = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("hasToWaitForChromatographBeforeStart"))
            {
                throw new XmlException("Missing hasToWaitForChromatographBeforeStart attribute");
            }

            this.hasToWaitForChromatographBeforeStart = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("hasToWaitForCdsBeforeStart"))
            {
                throw new XmlException("Missing hasToWaitForCdsBeforeStart attribute");
            }

            this.hasToWaitForCdsBeforeStart = reader.ReadContentAsBoolean();

            // Returns from the last attribute to the element itself. IsEmptyElement and
            // ReadToDescendant below must be evaluated on the element node, not on an attribute.
            reader.MoveToElement();

            // A self-closing element has no parameters and no source. Both lists then stay empty,
            // ScriptSource stays null, and the final Read moves past the element.
            if (!reader.IsEmptyElement)
            {

                // ReadToDescendant finds an empty SampleParameters element, which WriteXml
                // produces for an empty list, but this check skips it. The reader is then left on
                // that element for the Read below.
                if (reader.ReadToDescendant("SampleParameters", Base.XmlSerialization.PalPlusApiNamespace) &&
                    !reader.IsEmptyElement)
                {
                    // Steps onto the first parameter. Each ScriptParameterXmlSerializer.ReadXml
                    // call must consume one parameter and leave the reader on the next parameter
                    // or on the closing tag, otherwise this loop does not end.
                    reader.Read(); 
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        var par = ScriptParameterXmlSerializer.ReadXml(reader);
                        this.sampleParameters.Add(par);
                    }
                }

                // Moves off the SampleParameters end tag or self-closing tag to the next node.
                // Example: with both lists empty the layout is
                // <SampleParameters/><MethodParameters/> followed by the source, so
                // ReadToDescendant stops on the first element, this Read reaches the second, and
                // the Read after the check reaches the source.
                reader.Read();
                // Matched by local name only. An empty MethodParameters element is skipped here
                // and consumed by the Read further down.
                if (reader.NodeType == XmlNodeType.Element &&
                    reader.LocalName == "MethodParameters" &&
                    !reader.IsEmptyElement)
                {
                    reader.Read();
                    
                    while (reader.NodeType != XmlNodeType.EndElement)
                    {
                        var par = ScriptParameterXmlSerializer.ReadXml(reader);
                        this.methodParameters.Add(par);
                    }
                }

                // Moves past the MethodParameters end tag or self-closing tag onto the script
                // source, which ScriptSource.FromXml reads from that position.
                reader.Read();
                this.ScriptSource = SampleLibrary.ScriptSource.FromXml(reader);   
            }

            reader.Read();
        }

        /// <summary>
        /// All attributes must be written before any child element, because an XmlWriter cannot add
        /// attributes to an element once its content has started. That is why the scalar values
        /// come first.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute("scriptName");
            writer.WriteValue(this.ScriptName);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("displayName");
            writer.WriteValue(this.DisplayName);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("scriptType");
            writer.WriteValue(this.ScriptKind.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("methodName");
            writer.WriteValue(this.MethodName);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("methodVersion");
            writer.WriteValue(this.MethodVersion);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("methodHash");
            writer.WriteValue(this.MethodHash);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("returnValueTypeName");
            // A type without a return value is written as an empty string rather than through
            // GetScriptText().
            writer.WriteValue(this.ReturnValueType.HasReturnValue() ? this.ReturnValueType.GetScriptText() : string.Empty);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("containsOnlyMethod");
            writer.WriteValue(this.ContainsOnlyMethod);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("containsOnlyMethodHash");
            writer.WriteValue(this.ContainsOnlyMethodHash);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("hasToWaitForChromatographBeforeStart");
            writer.WriteValue(this.HasToWaitForChromatographBeforeStart);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("hasToWaitForCdsBeforeStart");
            writer.WriteValue(this.HasToWaitForCdsBeforeStart);
            writer.WriteEndAttribute();

            // Both parameter elements are always written, even for empty lists, so ReadXml finds
            // the same two elements in this order before the source.
            writer.WriteStartElement("SampleParameters", Base.XmlSerialization.PalPlusApiNamespace);

            foreach (var sampleParameter in this.sampleParameters)
            {
                ScriptParameterXmlSerializer.WriteXml(writer, sampleParameter);    
            }

            writer.WriteEndElement();

            writer.WriteStartElement("MethodParameters", Base.XmlSerialization.PalPlusApiNamespace);

            foreach (var methodParameter in this.methodParameters)
            {
                ScriptParameterXmlSerializer.WriteXml(writer, methodParameter);
            }

            writer.WriteEndElement();
            
            // A null ScriptSource, as left by reading a self-closing element, adds no node.
            if (this.ScriptSource != null)
            {
                this.ScriptSource.WriteXml(writer);    
            }
        }
    }
}
