namespace Telbezo.Palplus.Scheduler.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.SampleLibrary;
    
    using NLog;

    /// <summary>
    /// description is deserialized from xml file
    /// </summary>
    public class ScriptDescription : IParameterDescriptionContainer
    {
        #region fields

        private static readonly Logger logger = LogManager.GetLogger(typeof(ScriptDescription).FullName);

        /// <summary>
        /// return value parameter 
        /// </summary>
        private IParameterDescription returnValueParameterDescriptions;

        /// <summary>
        /// list of method parameter declarations 
        /// </summary>
        private List<IParameterDescription> methodParameterDescriptions = new List<IParameterDescription>();

        /// <summary>
        /// list of sample parameter declarations 
        /// </summary>
        private List<IParameterDescription> sampleParameterDescriptions = new List<IParameterDescription>();

        /// <summary>
        /// resource name of parameter 
        /// </summary>
        private Dictionary<string, string> parameterResourceName = new Dictionary<string, string>();

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptDescription"/> class.
        /// </summary>
        internal ScriptDescription()
        {
            // assume IsValid is false;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets a value indicating whether the description is valid.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Gets or sets the name property.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the script version property.
        /// </summary>
        public string ScriptVersion { get; set; }
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the overlappable.
        /// </summary>
        public bool Overlappable { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether wait for CDS before start.
        /// </summary>
        public bool WaitForCdsBeforeStart { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether wait for chromatograph before start.
        /// </summary>
        public bool WaitForChromatographBeforeStart { get; set; }
        
        /// <summary>
        /// Gets or sets the method parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> MethodParameterDescriptions
        {
            get
            {
                return this.methodParameterDescriptions;
            }

            set
            {
                // The setters replace the contents of the backing lists rather than the lists, so
                // an enumeration already returned by the getter shows the new items.
                this.methodParameterDescriptions.Clear();
                this.methodParameterDescriptions.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets the sample parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> SampleParameterDescriptions
        {
            get
            {
                return this.sampleParameterDescriptions;
            }

            set
            {
                this.sampleParameterDescriptions.Clear();
                this.sampleParameterDescriptions.AddRange(value);
            }
        }

        /// <summary>
        /// Gets or sets the script.
        /// </summary>
        public string Script { get; set; }

        /// <summary>
        /// Gets the document.
        /// </summary>
        public XDocument Document { get; private set; }

        /// <summary>
        /// Gets or sets the entry point.
        /// </summary>
        public string EntryPoint { get; set; }
      
        /// <summary>
        /// Gets the name of the description.
        /// </summary>
        /// <value>
        /// The name of the description.
        /// </value>
        public string DescriptionName { get; private set; }
        
        /// <summary>
        /// check if the script contains a parameter of a given name
        /// </summary>
        /// <param name="parameterName">parameter name</param>
        /// <returns>parameter exists</returns>
        public bool HasParameter(string parameterName)
        {
            // Parameter names are compared case-insensitively under the invariant culture across
            // method and sample parameters.
            return this.ParameterDescriptions.ToList().Exists(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }
        
        /// <summary>
        /// Gets number of parameters
        /// </summary>
        public int ParameterCount
        {
            // Only method parameters are counted; sample parameters are excluded, although
            // HasParameter searches both lists.
            get { return this.MethodParameterDescriptions.Count(); }
        }

        /// <summary>
        /// Gets a value indicating whether this description is encrypted.
        /// </summary>
        public bool IsEncrypted { get; private set; }

        /// <summary>
        /// Gets the encrypted script key id.
        /// </summary>
        public uint KeyId { get; private set; }

        /// <summary>
        /// Gets the encrypted script signature key version.
        /// </summary>
        public uint SignatureKeyVersion { get; private set; }

        /// <summary>
        /// Gets the encrypted script encryption key type.
        /// </summary>
        public int EncryptionKeyType { get; private set; }

        /// <summary>
        /// Gets the encrypted script encryption key version.
        /// </summary>
        public uint EncryptionKeyVersion { get; private set; }

        /// <summary>
        /// Gets the encrypted data.
        /// </summary>
        public byte[] EncryptedData { get; private set; }

        /// <summary>
        /// Gets the data signature.
        /// </summary>
        public byte[] DataSignature { get; private set; }

        /// <summary>
        /// Gets the encrypted hash.
        /// </summary>
        public byte[] EncryptedHash { get; private set; }

        /// <summary>
        /// Gets the encrypted hash signature.
        /// </summary>
        public byte[] EncryptedHashSignature { get; private set; }

        /// <summary>
        /// Gets the encrypted session key.
        /// </summary>
        public byte[] EncryptedSessionKey { get; private set; }

        /// <summary>
        /// Gets the session key signature.
        /// </summary>
        public byte[] SessionKeySignature { get; private set; }

        #endregion

        #region public static methods

        /// <summary>
        /// deserialize script description from xml text
        /// </summary>
        /// <param name="xmlText">
        /// xml text
        /// </param>
        /// <returns>
        /// ScriptDescription containing infos of script
        /// </returns>
        /// <exception cref="ArgumentException">
        /// xmlText is invalid.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="xmlText"/> is null or empty.
        /// </exception>  
        public static ScriptDescription FromXml(string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
            {
                throw new ArgumentNullException("xmlText");
            }

            var descr = new ScriptDescription();

            // XDocument.Parse runs outside the try block, so malformed XML text reaches the caller
            // without being logged.
            descr.Document = XDocument.Parse(xmlText);
            try
            {
                descr.DeserializeExport(descr.Document);
                // IsValid becomes true only when DeserializeExport returns without throwing; a
                // failed parse leaves no instance at all, so an instance from this method is
                // always valid.
                descr.IsValid = true;
            }
            catch (XmlException e)
            {
                logger.ErrorException("Invalid XML. Reason", e);
                throw;
            }

            return descr;
        }

        /// <summary>
        /// Creates a new ScriptDescription instance from XDocument.
        /// </summary>
        /// <returns>ScriptDescription instance.</returns>
        /// <param name="xDocument">
        /// xdocument containing information of script in cycle element
        /// </param>
        /// <param name="displayName">
        /// dispalyname of script
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="xDocument"/> is null or empty.
        /// </exception>
        /// <exception cref="PalInvalidOperationException">
        /// root element has invalid name . this means cycle element is missing.
        /// </exception>
        public static ScriptDescription FromXDocument(XDocument xDocument, string displayName)
        {
            if (xDocument == null)
            {
                throw new ArgumentNullException("xDocument");
            }

            // The root must be the Cycle element in the integration namespace; a Cycle element in
            // any other namespace, or none, is rejected before any parsing.
            if (!xDocument.Root.Name.Equals(XName.Get("Cycle", "http://telbezo.ch/pal3/integration/v1/")))
            {
                throw new PalInvalidOperationException("Cycle element is missing.");
            }

            var descr = new ScriptDescription();
            // The root element is added to a new document rather than parsing the given one in
            // place; the reader created in DeserializeExport then starts at this Cycle element.
            descr.Document = new XDocument();
            descr.Document.Add(xDocument.Root);
            try
            {
                descr.DeserializeExport(descr.Document);
                descr.IsValid = true;
                // The display name is set only after a successful parse, so a description that
                // failed to load never carries it.
                descr.DisplayName = displayName;
            }
            catch (XmlException e)
            {
                logger.ErrorException("Invalid XML. Reason", e);
                // The XmlException is logged and replaced here, so callers of FromXDocument see
                // PalInvalidOperationException and not the XML error; FromXml rethrows the
                // original instead.
                throw new PalInvalidOperationException("error while reading cycle element.");
            }

            return descr;
        }

        #endregion
        
        #region private deserialize methods

        /// <summary>
        /// deserilaiz script description from xml element
        /// </summary>
        /// <param name="document">
        /// cycle element in xml
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="document"/> is null
        /// </exception>
        private void DeserializeExport(XDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // The reader walks the document strictly forward, so the Cycle children must come in
            // this order: ReturnValue, Metadata with its three Parameter entries, Description,
            // SampleParameters, MethodParameters, then Script or EncryptedScript, then an optional
            // Resources. A reordered element is skipped or causes an XmlException.
            XmlReader reader = document.CreateReader();

            // Sample and method parameters are copied out as nodes and parsed only at the end,
            // once the Resources texts are loaded, because ReadParameterDescription looks up
            // localized display names in parameterResourceName.
            XmlNode xmlSampleParameterNode = null;
            XmlNode xmlMethodParameterNode = null;

            reader.MoveToElement();
            reader.Read();
            // Each of these loops also stops at the first end element of any name, so the reader
            // can halt short of the element it is looking for.
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Cycle")
            {
                reader.Read();
            }

            // read required atrributes 
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing name element");
            }

            this.Name = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("scriptVersion"))
            {
                throw new XmlException("missing scriptVersion element");
            }

            this.ScriptVersion = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("entryPoint"))
            {
                throw new XmlException("missing entryPoint element");
            }

            this.EntryPoint = reader.ReadContentAsString();

            // ReturnValue is optional in content: an empty element leaves
            // returnValueParameterDescriptions null, otherwise its first child must be a
            // ParameterDescription element.
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ReturnValue")
            {
                reader.Read();
                if (!reader.IsEmptyElement)
                {
                    reader.Read();

                    if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    this.returnValueParameterDescriptions = this.ReadParameterDescription(reader);
                }
            }

            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Metadata")
            {
                reader.Read();
            }

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Parameter")
            {
                reader.Read();
            }

            // The three Metadata Parameter elements must appear in exactly this order,
            // Overlappable, WaitForCdsBeforeStart, WaitForChromatographBeforeStart, each directly
            // after the previous, and each value must parse as xs:boolean ("true", "false", "1" or
            // "0").
            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("Overlappable"))
            {
                throw new XmlException("Expected name Overlappable is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            this.Overlappable = reader.ReadContentAsBoolean();

            // A single Read moves to the next sibling only because the Parameter elements are
            // empty; a child or text node in between breaks the name check below.
            reader.Read();

            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("WaitForCdsBeforeStart"))
            {
                throw new XmlException("Expected  WaitForCdsBeforeStart is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            this.WaitForCdsBeforeStart = reader.ReadContentAsBoolean();

            reader.Read();

            if (!reader.MoveToAttribute("name") || !reader.ReadContentAsString().Equals("WaitForChromatographBeforeStart"))
            {
                throw new XmlException("Expected WaitForChromatographBeforeStart is missing.");
            }

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("Expected value for  Overlappable is missing.");
            }

            this.WaitForChromatographBeforeStart = reader.ReadContentAsBoolean();
            
            // Two reads step past the last Parameter and the closing Metadata tag before searching
            // for Description.
            reader.Read();

            reader.Read();

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Description")
            {
                reader.Read();
            }

            // ReadElementContentAsString consumes the whole Description element, including its end
            // tag, so the next search starts at the following sibling.
            this.Description = reader.ReadElementContentAsString();
            
            // read parameter declartions
            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "SampleParameters")
            {
                reader.Read();
            }

            if (!reader.IsEmptyElement)
            {
                // ReadNode consumes the whole SampleParameters subtree and leaves the reader after
                // it; an empty element is skipped, so no sample parameters are added.
                xmlSampleParameterNode = new XmlDocument().ReadNode(reader);
            }

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "MethodParameters")
            {
                reader.Read();
            }

            if (!reader.IsEmptyElement)
            {
                xmlMethodParameterNode = new XmlDocument().ReadNode(reader);
            }

            while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "Script" && reader.Name != "EncryptedScript")
            {
                reader.Read();
            }

            // An empty Script or EncryptedScript element is treated the same as a missing one.
            if (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)
            {
                throw new XmlException("Expected Script or EncryptedScript element is missing.");
            }

            if (reader.Name == "Script")
            {
                this.IsEncrypted = false;
                this.Script = reader.ReadElementContentAsString();
            }
            else if (reader.Name == "EncryptedScript")
            {
                this.IsEncrypted = true;
                this.ReadEncryptedScript(reader);
            }
            else
            {
                throw new XmlException("Expected Script or EncryptedScript element is missing.");
            }

            // Resources is checked right after the script element has been consumed; if anything
            // else comes in between, the resource texts are not read and display names fall back
            // to the parameter names.
            if (!reader.IsEmptyElement && reader.Name == "Resources")
            {
                reader.Read();

                while (reader.NodeType != XmlNodeType.EndElement && reader.Name != "ResourceSet")
                {
                    reader.Read();
                }

                if (!reader.IsEmptyElement)
                {
                    reader.Read();

                    if (reader.NodeType != XmlNodeType.EndElement && reader.Name == "Text")
                    {
                        // Text entries are read while consecutive siblings are named Text;
                        // ReadElementContentAsString leaves the reader on the next sibling, so the
                        // loop ends at the closing ResourceSet.
                        while (reader.NodeType != XmlNodeType.EndElement && reader.Name == "Text")
                        {
                            if (reader.NodeType != XmlNodeType.Element || !reader.Name.EndsWith("Text"))
                            {
                                throw new XmlException("Expected ParameterDescription element is missing");
                            }

                            // Every Text element is expected to have a key attribute; the key is
                            // read before the element content, which moves the reader past the
                            // attributes.
                            reader.MoveToAttribute("key");
                            var attributeValue = reader.ReadContentAsString();
                            reader.MoveToElement();

                            var elementValue = reader.ReadElementContentAsString();

                            // For duplicate keys the first Text wins; later ones are ignored
                            // rather than throwing.
                            if (!this.parameterResourceName.ContainsKey(attributeValue))
                            {
                                this.parameterResourceName.Add(attributeValue, elementValue);
                            }
                        }
                    }

                    reader.Read();
                }
            }
            // Sample parameters are added before method parameters, but ParameterDescriptions
            // lists method parameters first, so on a duplicate name the method parameter is the
            // one found by name.
            if (xmlSampleParameterNode != null)
            {
                this.ReadSampleParameterDescriptions(xmlSampleParameterNode);
            }

            if (xmlMethodParameterNode != null)
            {
                this.ReadMethodParameterDescriptions(xmlMethodParameterNode);
            }
        }

        /// <summary>
        /// read encrypted script from xml reader
        /// </summary>
        /// <param name="reader">
        /// xml reader
        /// </param>
        /// <exception cref="XmlException">
        /// Invalid xml for EncryptedScript
        /// </exception>
        private void ReadEncryptedScript(XmlReader reader)
        {
            if (!reader.MoveToAttribute("keyId"))
            {
                throw new XmlException("Expected keyId is missing.");
            }

            // The integer attributes are parsed as signed int and cast; a negative keyId or key
            // version becomes a large uint (-1 gives 4294967295) instead of failing.
            this.KeyId = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("signatureKeyVersion"))
            {
                throw new XmlException("Expected signatureKeyVersion is missing.");
            }

            this.SignatureKeyVersion = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyType"))
            {
                throw new XmlException("Expected encryptionKeyType is missing.");
            }

            this.EncryptionKeyType = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyVersion"))
            {
                throw new XmlException("Expected encryptionKeyVersion is missing.");
            }

            this.EncryptionKeyVersion = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("dataSignature"))
            {
                throw new XmlException("Expected dataSignature is missing.");
            }

            // The signature, hash and key attributes must be valid base64; otherwise
            // Convert.FromBase64String throws FormatException, which FromXml and FromXDocument do
            // not catch or log.
            this.DataSignature = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedHash"))
            {
                throw new XmlException("Expected encryptedHash is missing.");
            }

            this.EncryptedHash = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedHashSignature"))
            {
                throw new XmlException("Expected encryptedHashSignature is missing.");
            }

            this.EncryptedHashSignature = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("encryptedSessionKey"))
            {
                throw new XmlException("Expected encryptedSessionKey is missing.");
            }

            this.EncryptedSessionKey = Convert.FromBase64String(reader.ReadContentAsString());

            if (!reader.MoveToAttribute("sessionKeySignature"))
            {
                throw new XmlException("Expected sessionKeySignature is missing.");
            }

            this.SessionKeySignature = Convert.FromBase64String(reader.ReadContentAsString());
            // The reader returns from the attributes to the element before reading its text; the
            // element content is the base64 encrypted data.
            reader.MoveToElement();
            if (reader.IsEmptyElement)
            {
                throw new XmlException("EncryptedScript element is empty.");
            }

            this.EncryptedData = Convert.FromBase64String(reader.ReadElementContentAsString());
        }

        /// <summary>
        /// deserialize sample parameter
        /// </summary>
        /// <param name="sampleParameterNode">
        /// sample parameter node from xml
        /// </param>
        private void ReadSampleParameterDescriptions(XmlNode sampleParameterNode)
        {
            // Each parameter node is read with its own reader; after the container start tag,
            // every child must be a ParameterDescription element up to the closing tag.
            var sampleParameterReader = new XmlNodeReader(sampleParameterNode);
            sampleParameterReader.MoveToContent();
            sampleParameterReader.Read();

            if (sampleParameterReader.NodeType != XmlNodeType.EndElement && sampleParameterReader.Name != "SampleParameters")
            {
                while (sampleParameterReader.NodeType != XmlNodeType.EndElement && sampleParameterReader.Name != "SampleParameters")
                {
                    if (sampleParameterReader.NodeType != XmlNodeType.Element || !sampleParameterReader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    // ReadParameterDescription ends with Skip, which advances the reader to the
                    // next sibling, so the loop needs no Read of its own.
                    this.sampleParameterDescriptions.Add(this.ReadParameterDescription(sampleParameterReader));
                }
            }
        }

        /// <summary>
        /// deserialize method parameter
        /// </summary>
        /// <param name="methodParameterNode">
        /// method parameter node from xml
        /// </param>
        private void ReadMethodParameterDescriptions(XmlNode methodParameterNode)
        {
            var methodParameterReader = new XmlNodeReader(methodParameterNode);
            methodParameterReader.MoveToContent();
            methodParameterReader.Read();
            if (methodParameterReader.NodeType != XmlNodeType.EndElement && methodParameterReader.Name != "MethodParameters")
            {
                while (methodParameterReader.NodeType != XmlNodeType.EndElement && methodParameterReader.Name != "MethodParameters")
                {
                    if (methodParameterReader.NodeType != XmlNodeType.Element || !methodParameterReader.Name.EndsWith("ParameterDescription"))
                    {
                        throw new XmlException("Expected ParameterDescription element is missing");
                    }

                    this.methodParameterDescriptions.Add(this.ReadParameterDescription(methodParameterReader));
                }
            }
        }

        /// <summary>
        /// Read a method parameter declaration from xml node.
        /// </summary>
        /// <remarks>
        /// Because we need to translate enumeration and skip processed enumeration, this method cannot completed by ParameterDescriptionXmlSerializer class.
        /// </remarks>
        /// <param name="reader">
        /// current node of reader pointing to a ParameterDescription element
        /// </param>
        /// <returns>
        /// IParameterDescirption instance deserialized from input arguments
        /// </returns>
        /// <exception cref="XmlException">
        /// Invalid xml data.
        /// </exception>
        private IParameterDescription ReadParameterDescription(XmlReader reader)
        {
            // The parameter element is rewritten into a memory stream in the form
            // ParameterDescriptionXmlSerializer reads: displayName from resources, mandatory
            // turned into attributes="1", incrementValue, and a Unit child, with enumeration
            // options translated.
            IParameterDescription parameterDescription = null;

            using (var memoryStream = new MemoryStream())
            {
                var xmlSettings = new XmlWriterSettings();
                xmlSettings.ConformanceLevel = ConformanceLevel.Auto;
                xmlSettings.Indent = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlSettings))
                {
                    // Beyond the original attributes, the element gets the added ones written
                    // here, so every WriteAttributeString below must run before the first child
                    // element is written.
                    xmlWriter.WriteStartElement(reader.Prefix, reader.Name, reader.NamespaceURI);

                    //// save tagname before 
                    string parameterType = reader.Name;

                    // IsEmptyElement is recorded while the reader is still on the element; after
                    // the attribute moves below it would no longer show the element.
                    bool isEmptyElement = reader.IsEmptyElement;

                    xmlWriter.WriteAttributes(reader, true);
                    
                    string unitAttr = string.Empty;            // attribute of a unit
                    string unitFamilyAttr = string.Empty;      // attribute of a unitFamily
                    string displayNameAttr = string.Empty;      // display name attribute

                    string parameterName;

                    // read displayName 
                    if (reader.MoveToAttribute("name"))
                    {
                        parameterName = reader.ReadContentAsString();

                        if (!string.IsNullOrEmpty(parameterName))
                        {
                            // try to find parameter name in resoures
                            displayNameAttr = this.GetResourceDisplayName(parameterName);

                            if (!string.IsNullOrEmpty(displayNameAttr))
                            {
                                xmlWriter.WriteAttributeString("displayName", displayNameAttr);
                            }
                        }
                    }

                    // read attribute
                    if (reader.MoveToAttribute("mandatory"))
                    {
                        if (reader.ReadContentAsBoolean())
                        {
                            xmlWriter.WriteAttributeString("attributes", Convert.ToString(1));
                        }
                    }

                    // attribute unit 
                    if (reader.MoveToAttribute("displayUnit"))
                    {
                        unitAttr = reader.ReadContentAsString();
                    }

                    if (reader.MoveToAttribute("unitFamily"))
                    {
                        unitFamilyAttr = reader.ReadContentAsString();
                    }

                    // Precision stays 2 unless the parameter is a double, in which case
                    // DefineParameterAttributes sets it from the unit family.
                    string precision = "2";
                    if (parameterType.Equals("DoubleParameterDescription"))
                    {
                        var incrementValue = string.Empty;

                        this.DefineParameterAttributes(unitFamilyAttr, unitAttr, out incrementValue, out precision);
                        xmlWriter.WriteAttributeString("incrementValue", incrementValue);
                    }
                    else if (parameterType.Equals("IntParameterDescription"))
                    {
                        // Integer parameters always step by 1, whatever their unit.
                        xmlWriter.WriteAttributeString("incrementValue", "1");
                    }

                    // The Unit child is written only when a displayUnit attribute is present.
                    if (!string.IsNullOrEmpty(unitAttr))
                    {
                        xmlWriter.WriteStartElement("Unit");
                        xmlWriter.WriteAttributeString("symbol", unitAttr);
                        xmlWriter.WriteAttributeString("precision", precision);
                        xmlWriter.WriteEndElement();
                    }

                    if (isEmptyElement)
                    {
                        xmlWriter.WriteEndElement();
                    }
                    else
                    {
                        // check if enumeration exists , and translate it
                        reader.Read();
                        xmlWriter.WriteStartElement(reader.Prefix, reader.Name, reader.NamespaceURI);
                        reader.Read();

                        // translate enumeration
                        this.TranslateEnumerations(reader, xmlWriter);

                        xmlWriter.WriteEndElement(); // close
                    }

                    reader.MoveToElement();
                    // MoveToElement and Skip leave the reader on the sibling after the whole
                    // parameter element, which the callers' loops rely on.
                    reader.Skip();
                }

                // The stream is rewound only after the writer is disposed, so the buffered XML has
                // been flushed into it.
                memoryStream.Position = 0;

                var settings = new XmlReaderSettings()
                {
                    IgnoreWhitespace = true,
                    ConformanceLevel = ConformanceLevel.Auto
                };

                using (var xmlReader = XmlReader.Create(memoryStream, settings))
                {
                    xmlReader.Read();

                    parameterDescription = ParameterDescriptionXmlSerializer.ReadXml(xmlReader);
                }
            } // using memory stream

            return parameterDescription;
        }

        /// <summary>
        /// define increment, precision attribute of a parameter  
        /// </summary>
        /// <param name="unitFamily">
        /// attribute of unit family
        /// </param>
        /// <param name="unitString">
        /// attribute of unit 
        /// </param>
        /// <param name="incrementValue">
        /// attribute increment set
        /// </param>
        /// <param name="precision">
        /// attribute precision
        /// </param>
        private void DefineParameterAttributes(string unitFamily, string unitString, out string incrementValue, out string precision)
        {
            var unit = UnitPool.GetUnit(unitString);

            precision = "1";

            Quantity quantity;

            switch (unitFamily)
            {
                case "Temperature":
                    // For temperature the step is 0.1 on the display scale, minus the unit offset,
                    // converted to SI. With a unit offset of 273.15 the value becomes 0.1 - 273.15
                    // = -273.05, which is then converted to SI.
                    quantity = new Quantity(0.1 - unit.Offset, unit);
                    // The increment is formatted with the invariant culture so that the decimal
                    // separator is always a dot, independent of the machine's locale.
                    incrementValue = Convert.ToString(quantity.ValueSI, CultureInfo.InvariantCulture);
                    break;

                case "Speed":
                    {
                        // Speeds given in mm/s step by whole units with no decimal; other speed
                        // units step by 0.1.
                        if (unitString.Contains("mm/s"))
                        {
                            precision = "0";
                            quantity = new Quantity(1, unit);
                        }
                        else
                        {
                            quantity = new Quantity(0.1, unit);
                        }

                        incrementValue = Convert.ToString(quantity.ValueSI, CultureInfo.InvariantCulture);
                    }

                    break;

                case "Frequency":
                    precision = "0";
                    quantity = new Quantity(1, unit);

                    incrementValue = Convert.ToString(quantity.ValueSI, CultureInfo.InvariantCulture);

                    break;

                case "Flow":
                    precision = "1";
                    quantity = new Quantity(0.1, unit);
                    incrementValue = Convert.ToString(quantity.ValueSI, CultureInfo.InvariantCulture);

                    break;

                // Unitless doubles step by 0.01 shown with two decimals, and the unit returned by
                // UnitPool is not used.
                case "":       // unitless
                    precision = "2";
                    incrementValue = "0.01";
                    break;

                default:
                    precision = "1";
                    quantity = new Quantity(0.1, unit);
                    incrementValue = Convert.ToString(quantity.ValueSI, CultureInfo.InvariantCulture);
                    break;
            }
        }

        /// <summary>
        /// extracts all enumeration option matching a type of 'ascii','reference' and
        ///   set input parameter type,  
        /// </summary>
        /// <param name="reader">
        /// current node move to child 
        /// </param>
        /// <param name="writer">
        /// writer buffer to fill
        /// </param>
        /// <exception cref="XmlException">
        /// Invalid xml data.
        /// </exception>
        private void TranslateEnumerations(XmlReader reader, XmlWriter writer)
        {
            // Only Option elements are translated; the loop stops at the first node that is not an
            // Option, such as the closing enumeration tag.
            while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
            {
                string optionName = string.Empty;

                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("Attribute name is missing.");
                }

                optionName = reader.ReadContentAsString();

                reader.Read();
                writer.WriteStartElement("Option");

                // A Reference option holds a machine-object address; its descriptionName becomes
                // "Capability:" plus the capability name for capability references, otherwise the
                // object's description name.
                if (reader.Name == "Reference")
                {
                    // reference type
                    // extract a <Reference>capability://Device/capabilityName</Reference> element and set <Option name="" descriptionName="deviceCapabilityDescriptionName;"
                    string attrNodeName = reader.ReadElementContentAsString();
                    if (string.IsNullOrEmpty(attrNodeName))
                    {
                        // An empty Reference is written as an option named none, without a
                        // Reference child.
                        writer.WriteAttributeString("name", "none");
                    }
                    else
                    {
                        // The address must be an absolute URI; otherwise new Uri throws
                        // UriFormatException, which is not an XmlException.
                        var reference = MachineObjectReference.FromAddress(new Uri(attrNodeName));
                        writer.WriteAttributeString("name", optionName);
                        writer.WriteStartElement("Reference");

                        if (reference == null)
                        {
                            throw new XmlException("reference element is not valid.");
                        }

                        if (reference.IsCapabilityReference)
                        {
                            writer.WriteAttributeString("descriptionName", "Capability:" + reference.CapabilityName);
                        }
                        else
                        {
                            writer.WriteAttributeString("descriptionName", reference.DescriptionName);
                        }

                        writer.WriteEndElement();
                    }
                }
                else if (reader.NodeType == XmlNodeType.Element && reader.Name != "Option")
                {
                    // ascii type
                    writer.WriteAttributeString("name", optionName);
                    // Any other child element is an ascii option: its text becomes the value
                    // attribute, with the option's name attribute kept.
                    writer.WriteAttributeString("value", reader.ReadElementContentAsString());
                }
                else
                {
                    throw new XmlException("Element Option is missing.");
                }

                writer.WriteEndElement();

                // This moves past the closing Option tag to the next Option or to the closing
                // enumeration tag.
                reader.Read();
            } // end while

            // The final Read steps past the closing enumeration tag.
            reader.Read();
        }
        #endregion
        
        #region public methods

        /// <summary>
        /// Gets the display name of a parameter 
        /// </summary>
        /// <param name="parameterName">parameter name</param>
        /// <returns>resource value </returns>
        public string GetResourceDisplayName(string parameterName)
        {
            string resourceValue;
            // Resource keys are the script name with spaces removed, an underscore, then the
            // parameter name. A script named "Wash Cycle" with parameter "Volume" gives
            // "WashCycle_Volume". The lookup is case-sensitive, unlike HasParameter.
            var parameterKeyName = this.Name.Replace(" ", string.Empty) + "_" + parameterName;

            if (this.parameterResourceName.TryGetValue(parameterKeyName, out resourceValue))
            {
                return resourceValue;
            }

            return parameterName;     // in case the script doesn't provide resources, return parameter name as display name.
        }

        /// <summary>
        /// Gets the description of a parameter 
        /// </summary>
        /// <param name="parameterName">parameter name</param>
        /// <returns>resource value </returns>
        public string GetResourceDescription(string parameterName)
        {
            string resourceValue;
            // Descriptions use the display-name key with "__Description" appended, for example
            // "WashCycle_Volume__Description".
            var parameterKeyName = this.Name.Replace(" ", string.Empty) + "_" + parameterName + "__Description";

            if (this.parameterResourceName.TryGetValue(parameterKeyName, out resourceValue))
            {
                return resourceValue;
            }

            return string.Empty;     // in case the script doesn't provide resources, return an empty description.
        }

        /// <summary>
        /// Gets all parameter descriptions 
        /// </summary>
        /// <returns>all declared parameter descriptions</returns>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get
            {
                // Method parameters come first, so a name that exists in both lists resolves to
                // the method parameter.
                return this.methodParameterDescriptions.Concat(this.sampleParameterDescriptions);
            }
        }
        
        /// <summary>
        /// Gets a specific parameter description 
        /// </summary>
        /// <param name="parameterName">
        /// expected parameter description name.
        /// </param>
        /// <returns>parameter description matching given name</returns>
        /// <exception cref="ArgumentException">
        /// Invalid parameter name specified
        /// </exception>
        /// <exception cref="PalResourceNotAvailableException">
        /// description doesn't contain parameter with given name
        /// </exception>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            this.CheckParameter(parameterName);

            // The match ignores case under the invariant culture, as HasParameter does, so
            // CheckParameter has already ensured that a parameter is found.
            return this.ParameterDescriptions.ToList().Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        /// <summary>
        /// get a specific parameter description 
        /// </summary>
        /// <typeparam name="T">Value type of a parameter</typeparam>
        /// <param name="parameterName">
        /// expected parameter description name.
        /// </param>
        /// <returns>parameter description matching given name</returns>
        /// <exception cref="ArgumentException">
        /// Invalid parameter name specified
        /// </exception>
        /// <exception cref="PalResourceNotAvailableException">
        /// description doesn't contain parameter with given name
        /// </exception>
        /// <exception cref="PalInvalidResourceException">
        /// The parameter is not of the specified type
        /// </exception>
        public IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            this.CheckParameter(parameterName, typeof(T));

            // CheckParameter has compared ValueType with typeof(T), so this cast should yield the
            // description rather than null.
            return this.ParameterDescriptions.ToList().Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0) as IParameterDescription<T>;
        }

        /// <summary>
        /// check if the parameter with given name exist in script
        /// </summary>
        /// <param name="parameterName">
        /// parameter name
        /// </param>
        /// <exception cref="ArgumentException">
        /// Invalid parameter name specified
        /// </exception>
        /// <exception cref="PalResourceNotAvailableException">
        /// Description doesn't contain parameter with given name
        /// </exception>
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

        /// <summary>
        /// check if the parameter with given name and type exist in script
        /// </summary>
        /// <param name="parameterName">
        /// parameter name
        /// </param>
        /// <param name="type">
        /// type of the parameter
        /// </param>
        /// <exception cref="ArgumentException">
        /// Invalid parameter name specified
        /// </exception>
        /// <exception cref="PalResourceNotAvailableException">
        /// Description doesn't contain parameter with given name
        /// </exception>
        /// <exception cref="PalInvalidResourceException">
        /// The parameter is not of the specified type
        /// </exception>
        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
               throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!this.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
            
            // check type
            if (this.GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }
        
        /// <summary>
        /// Gets the script source.
        /// </summary>
        /// <returns>
        /// script source matching application
        /// </returns>
        public IScriptSource GetScriptSource()
        {
            if (!this.IsEncrypted)
            {
                // An unencrypted script is handed out as plain text together with its entry point.
                return new PlainTextScriptSource(this.Script, this.EntryPoint);
            }

            // Encrypted scripts pass every key version, signature and base64-decoded blob read in
            // ReadEncryptedScript, plus the entry point, to the source; none of them is decrypted
            // or checked here.
            return new EncryptedScriptSource(
                this.KeyId,
                this.EncryptionKeyType,
                this.EncryptionKeyVersion,
                this.SignatureKeyVersion,
                this.EncryptedData,
                this.DataSignature,
                this.EncryptedHash,
                this.EncryptedHashSignature,
                this.EncryptedSessionKey,
                this.SessionKeySignature,
                this.EntryPoint);
        }
        #endregion
    }
}
