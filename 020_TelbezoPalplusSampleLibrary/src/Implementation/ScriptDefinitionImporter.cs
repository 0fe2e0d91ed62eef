/*
 * Turns an XML cycle definition, passed in as a string, into a populated sample builder, an
 * optional culture-specific text table and the parsed document. Load creates the builder and
 * resource dictionary and hands them to Read. Read parses the XML, checks the single Cycle element
 * and fills the builder's method, sample and script definitions: name, version, parameters,
 * metadata flags, description and script source. Read calls ToParameterDescription once per
 * parameter element, and calls LoadResources only when resources were requested. Parse and format
 * failures surface to callers of Load as InvalidOperationException.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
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
    using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;

    using NLog;

    /// <summary>
    /// The <see cref="ScriptDefinitionImporter"/> provides import from XML format.
    /// </summary>
    internal class ScriptDefinitionImporter
    {
        /// <summary>
        /// The logging.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinitionImporter");

        /// <summary>
        /// The namespace name of the method definition elements.
        /// </summary>
        private const string Ns = "http://telbezo.ch/pal3/integration/v1/";

        /// <summary>
        /// The schema version.
        /// </summary>
        private static readonly Version schemaVersion = new Version(1, 0, 0);

        /// <summary>
        /// Loads the specified XML reader.
        /// </summary>
        /// <param name="definitionDocument">
        /// The definition document to load.
        /// </param>
        /// <param name="includeResources">
        /// if set to <c>true</c> to imports the resources.
        /// </param>
        /// <returns>
        /// The loaded job builder.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// If the definition document is invalid or not supported.
        /// </exception>
        public static ScriptDefinitionImportResult Load(string definitionDocument, bool includeResources)
        {
            // Only XmlException, FormatException and IOException are rewrapped below; other
            // exceptions propagate unchanged. These include the ArgumentNullException from casting
            // a missing attribute to a value type, the InvalidOperationException from
            // SingleOrDefault on duplicates, and the ArgumentException from a duplicate resource
            // key.
            try
            {
                // The reader is disposed when the block exits, whether the import succeeds or
                // throws.
                using (TextReader textReader = new StringReader(definitionDocument))
                {
                    // The concrete SampleBuilder is kept so it can be returned as the result's
                    // JobBuilder after Read has filled it through the ISampleBuilder interface.
                    SampleBuilder jobBuilder = new SampleBuilder();
                    // The dictionary is created in every case, so Resources in the result is never
                    // null. It stays empty when includeResources is false or no matching resource
                    // set exists.
                    var resources = new Dictionary<string, string>();

                    // Passing null instead of the dictionary is how Read is told to skip
                    // LoadResources.
                    var xDocument = Read(jobBuilder, includeResources ? resources : null, textReader);

                    // Read has already populated the builder by side effect. The result only
                    // bundles it with the resources and the loaded document.
                    return new ScriptDefinitionImportResult
                               {
                                   JobBuilder = jobBuilder,
                                   Resources = resources,
                                   Document = xDocument
                               };
                }
            }
            catch (XmlException ex)
            {
                // The original message is kept and the cause is attached as the inner exception.
                // This covers malformed XML, a prohibited DTD, a missing Cycle or name, a too-low
                // version and an unsupported parameter type.
                throw new InvalidOperationException(ex.Message, ex);
            }
            catch (FormatException ex)
            {
                // FormatException covers invalid numeric, boolean or Base64 text, a badly
                // formatted version string and UriFormatException from ToUri, which derives from
                // FormatException.
                throw new InvalidOperationException(ex.Message, ex);
            }
            catch (IOException ex)
            {
                // IOException can come from the underlying text reader while the XML is being
                // read.
                throw new InvalidOperationException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the definition of the method (mandatory) and the script (optional).
        /// </summary>
        /// <param name="builder">
        /// The referenced builder.
        /// </param>
        /// <param name="resources">
        /// The resources.
        /// </param>
        /// <param name="textReader">
        /// The text reader containing the <see cref="XDocument"/>
        /// </param>
        /// <exception cref="XmlException">
        /// The Definition XmlElement is incomplete, or has an unsupported MethodVersion.
        /// </exception>
        private static XDocument Read(ISampleBuilder builder, IDictionary<string, string> resources, TextReader textReader)
        {
            // load the xml document
            XDocument document;
            // With DTDs prohibited, a document that contains one fails with XmlException. With no
            // resolver set, no external entities or schemas are fetched. Ignoring whitespace keeps
            // formatting text nodes out of the loaded tree.
            var readerSettings = new XmlReaderSettings
                                     {
                                         DtdProcessing = DtdProcessing.Prohibit,
                                         XmlResolver = null,
                                         IgnoreWhitespace = true
                                     };
            // The XmlReader is only needed for loading; the XDocument holds the full tree once
            // Load returns.
            using (var xmlReader = XmlReader.Create(textReader, readerSettings))
            {
                // The whole document is materialised here, so every later lookup works on the
                // in-memory tree.
                document = XDocument.Load(xmlReader);
            }

            // Cycle is searched at any depth, not only as the root. SingleOrDefault yields null
            // when there is none but throws InvalidOperationException when there are two or more,
            // which Load does not rewrap.
            var definitionRoot = document.Descendants(XName.Get("Cycle", Ns)).Select(cycle => cycle).SingleOrDefault();

            // A missing or wrongly namespaced Cycle element is reported as an invalid definition.
            if (definitionRoot == null)
            {
                throw new XmlException("Invalid method definition.");
            }

            // A missing version attribute gives null to the Version constructor, which throws
            // ArgumentNullException rather than an XmlException.
            var version = new Version((string)definitionRoot.Attribute("version"));
            // Only older versions are rejected; newer ones are accepted and read with the same
            // rules. For example, "1.0.0" equals the minimum and passes, while "0.9.5" is lower
            // and fails.
            if (version < schemaVersion)
            {
                throw new XmlException("Unsupported method definition.");
            }

            // The name is mandatory and feeds two targets: the method name and the script's
            // display name.
            if (definitionRoot.Attribute("name") != null)
            {
                // The attribute is read twice, so both properties get the same string.
                builder.MethodDefinition.MethodName = (string)definitionRoot.Attribute("name");
                builder.ScriptDefinition.DisplayName = (string)definitionRoot.Attribute("name");
            }
            else
            {
                // This XmlException is rewrapped by Load as InvalidOperationException.
                throw new XmlException("Attribute 'name' is missing");
            }

            // scriptVersion is optional; when it is absent the builder's ScriptVersion is left
            // untouched.
            if (definitionRoot.Attribute("scriptVersion") != null)
            {
                builder.ScriptDefinition.ScriptVersion = (string)definitionRoot.Attribute("scriptVersion");
            }

            // read the return value
            var returnValue = definitionRoot.Elements(XName.Get("ReturnValue", Ns)).Elements().FirstOrDefault();
            // The candidate comes from the child elements of every ReturnValue element; only the
            // first child found is used and any others are ignored.
            if (returnValue != null)
            {
                // The return value goes through the same converter as the parameters, so an
                // unknown element name here also raises XmlException.
                builder.ScriptDefinition.ReturnValue = ToParameterDescription(returnValue);
            }

            // read sample parameters
            var sampleParameters = definitionRoot.Descendants(XName.Get("SampleParameters", Ns)).Elements().Select(parameterElement => ToParameterDescription(parameterElement)).ToArray();

            // read method parameters
            var methodParameters = definitionRoot.Descendants(XName.Get("MethodParameters", Ns)).Elements().Select(parameterElement => ToParameterDescription(parameterElement)).ToArray();

            // set union (safe) parameters to parameter descriptions
            builder.ScriptDefinition.ParameterDescriptions = methodParameters.Union(sampleParameters);

            // distribute parameters to method and sample definitions
            foreach (var parameterDescription in methodParameters)
            {
                // Both parameter arrays were materialised with ToArray. This way, the instances
                // propagated here are the same ones referenced by the deferred Union, and
                // converting them again cannot create duplicates. Method parameters go to the
                // method definition, sample parameters to the sample definition.
                builder.MethodDefinition.PropagateParameterDefinition(parameterDescription);
            }

            // Sample parameters are propagated after method parameters. No cross-check is made, so
            // a name present in both lists is propagated to both definitions.
            foreach (var parameterDescription in sampleParameters)
            {
                // The same description instance may also appear in ParameterDescriptions through
                // the union.
                builder.SampleDefinition.PropagateParameterDefinition(parameterDescription);
            }

            // Entries are taken from the children of every Metadata element found at any depth
            // below Cycle.
            var metadataElements = definitionRoot.Descendants(XName.Get("Metadata", Ns)).Elements();

            // Entries whose name matches none of the cases are ignored without error.
            foreach (var metadataElement in metadataElements)
            {
                // A missing name attribute casts to null, which matches no case.
                switch ((string)metadataElement.Attribute(XName.Get("name")))
                {
                    // Each recognised entry needs a value attribute. A missing one throws
                    // ArgumentNullException, and text that is not a valid boolean throws
                    // FormatException.
                    case "WaitForChromatographBeforeStart":
                        if ((bool)metadataElement.Attribute(XName.Get("value")))
                        {
                            // Flags are only ever ORed in. A false value leaves the flag as it
                            // was, so an earlier true entry for the same name cannot be undone.
                            builder.ScriptDefinition.ProcessingInstruction |= JobProcessingInstruction.HasToWaitForChromatographBeforeStart;
                        }

                        break;
                    // Same pattern as above for the CDS wait flag.
                    case "WaitForCdsBeforeStart":
                        if ((bool)metadataElement.Attribute(XName.Get("value")))
                        {
                            builder.ScriptDefinition.ProcessingInstruction |= JobProcessingInstruction.HasToWaitForCdsBeforeStart;
                        }

                        break;
                    // Same pattern as above for the overlappable flag.
                    case "Overlappable":
                        if ((bool)metadataElement.Attribute(XName.Get("value")))
                        {
                            builder.ScriptDefinition.ProcessingInstruction |= JobProcessingInstruction.Overlappable;
                        }

                        break;
                }
            }

            // Only a direct Description child counts. More than one throws
            // InvalidOperationException.
            var descriptions = definitionRoot.Elements(XName.Get("Description", Ns)).SingleOrDefault();
            // When there is no Description element the cast yields null, so Description is set to
            // null.
            builder.ScriptDefinition.Description = (string)descriptions;

            // read the script source (plain text or encrypted)
            var plainTextScriptElement = definitionRoot.Elements(XName.Get("Script", Ns)).SingleOrDefault();
            // The plain-text script takes the element's text; entryPoint comes from the Cycle
            // element and is null if absent.
            if (plainTextScriptElement != null)
            {
                builder.ScriptDefinition.ScriptSource = new PlainTextScriptSource((string)plainTextScriptElement, (string)definitionRoot.Attribute("entryPoint"));
            }

            // This check runs after the plain-text one. If both elements exist, the encrypted
            // source overwrites the plain-text source. If neither exists, ScriptSource is not
            // assigned.
            var encryptedScriptElement = definitionRoot.Elements(XName.Get("EncryptedScript", Ns)).SingleOrDefault();
            // Every listed attribute is required. Missing numeric attributes throw
            // ArgumentNullException, and invalid Base64 text throws FormatException, which Load
            // rewraps.
            if (encryptedScriptElement != null)
            {
                // The payload is the element's own text, decoded from Base64; the remaining byte
                // arrays are decoded from attributes in the constructor's argument order.
                builder.ScriptDefinition.ScriptSource = new EncryptedScriptSource(
                                            (uint)encryptedScriptElement.Attribute("keyId"),
                                            (int)encryptedScriptElement.Attribute("encryptionKeyType"),
                                            (uint)encryptedScriptElement.Attribute("encryptionKeyVersion"),
                                            (uint)encryptedScriptElement.Attribute("signatureKeyVersion"),
                                            Convert.FromBase64String((string)encryptedScriptElement),
                                            Convert.FromBase64String((string)encryptedScriptElement.Attribute("dataSignature")),
                                            Convert.FromBase64String((string)encryptedScriptElement.Attribute("encryptedHash")),
                                            Convert.FromBase64String((string)encryptedScriptElement.Attribute("encryptedHashSignature")),
                                            Convert.FromBase64String((string)encryptedScriptElement.Attribute("encryptedSessionKey")),
                                            Convert.FromBase64String((string)encryptedScriptElement.Attribute("sessionKeySignature")),
                                            (string)definitionRoot.Attribute("entryPoint"));
            }

            // Only the first direct Resources child of Cycle is considered.
            var resourcesRoot = definitionRoot.Element(XName.Get("Resources", Ns));

            // Resources are read only when the caller asked for them and the definition contains a
            // Resources element.
            if (resources != null && resourcesRoot != null)
            {
                // The dictionary filled here is the same instance Load returns in the result.
                LoadResources(resources, resourcesRoot);
            }

            // The parsed document is returned so the caller can work with the raw XML alongside
            // the builder.
            return document;
        }

        /// <summary>
        /// Loads the resources to <see cref="ScriptDefinitionImportResult.Resources"/>.
        /// </summary>
        /// <param name="resources">
        /// The resources to load.
        /// </param>
        /// <param name="resourcesRoot">
        /// The root element of the resources to load.
        /// </param>
        private static void LoadResources(IDictionary<string, string> resources, XElement resourcesRoot)
        {
            // Returns the first ResourceSet whose culture attribute equals the given name exactly,
            // or null if none does.
            Func<string, XElement> selectResourceSet = name =>
                resourcesRoot.Elements(XName.Get("ResourceSet", Ns)).FirstOrDefault(element => (string)element.Attribute("culture") == name);

            // get the resource set of the current culture
            var currentCulture = CultureInfo.CurrentUICulture;
            // Lookup falls back from the UI culture to its parent, then to the invariant culture.
            // For example, with "de-CH" it tries "de-CH", then "de", then the invariant culture's
            // name. Only the first matching set is loaded; sets are never merged.
            var currentResourceSet = selectResourceSet(CultureInfo.CurrentUICulture.Name) ?? selectResourceSet(currentCulture.Parent.Name) ?? selectResourceSet(CultureInfo.InvariantCulture.Name);

            // When no set matches any of the three names, the dictionary stays empty.
            if (currentResourceSet != null)
            {
                // create key value pairs to resource values
                foreach (var resource in currentResourceSet.Elements(XName.Get("Text", Ns)))
                {
                    // A Text element without a key attribute gets a null key and is skipped below.
                    string key = (string)resource.Attribute("key");
                    string value = (string)resource;

                    // The element's text is used as the value; an empty element gives an empty
                    // string.
                    if (key != null && value != null)
                    {
                        // Add throws ArgumentException when a key repeats within the chosen set,
                        // and Load does not rewrap it.
                        resources.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the parameter description defined in the <paramref name="element"/> to an actual <see cref="IScriptParameterDescription"/>
        /// </summary>
        /// <param name="element">The parameter description defined as XML.</param>
        /// <returns>An actual instance of type <see cref="IScriptParameterDescription"/></returns>
        private static IScriptParameterDescription ToParameterDescription(XElement element)
        {
            // Applies the attributes common to every parameter type to an already constructed
            // factory. Optional boolean and string attributes overwrite the factory's values only
            // when present.
            Action<IScriptParameterFactory> initModifiedFactory = parameterFactory =>
                                                                      {
                                                                          // Name is assigned unconditionally, so a missing
                                                                          // name attribute sets it to null.
                                                                          parameterFactory.Name = (string)element.Attribute("name");

                                                                          // hasBounds and hasDefault need valid boolean text
                                                                          // when present, or the cast throws FormatException.
                                                                          var hasBounds = element.Attribute("hasBounds");
                                                                          if (hasBounds != null)
                                                                          {
                                                                              parameterFactory.HasBounds = (bool)hasBounds;
                                                                          }

                                                                          var hasDefault = element.Attribute("hasDefault");
                                                                          if (hasDefault != null)
                                                                          {
                                                                              parameterFactory.HasDefault = (bool)hasDefault;
                                                                          }

                                                                          var unitFamily = element.Attribute("unitFamily");
                                                                          if (unitFamily != null)
                                                                          {
                                                                              parameterFactory.UnitFamily = (string)unitFamily;
                                                                          }

                                                                          var typeName = element.Attribute("typeName");
                                                                          if (typeName != null)
                                                                          {
                                                                              parameterFactory.BaseType = (string)typeName;
                                                                          }

                                                                          var mandatory = element.Attribute("mandatory");
                                                                          // mandatory only adds the flag when true; false or
                                                                          // absent leaves any existing attribute flags as they
                                                                          // were.
                                                                          if (mandatory != null && (bool)mandatory)
                                                                          {
                                                                              parameterFactory.Attributes |= ParameterAttributes.Mandatory;
                                                                          }

                                                                          var displayUnit = (string)element.Attribute("displayUnit");
                                                                          // A missing or empty displayUnit clears Unit to
                                                                          // null; otherwise the unit is looked up by that
                                                                          // string in UnitPool.
                                                                          parameterFactory.Unit = !string.IsNullOrEmpty(displayUnit) ? UnitPool.GetUnit(displayUnit) : null;
                                                                      };

            // Dispatch uses only the local name; the element's namespace is not checked.
            switch (element.Name.LocalName)
            {
                case "IntParameterDescription":
                    // For the numeric and boolean cases, defaultValue, minValue and maxValue are
                    // required. A missing one throws ArgumentNullException during the cast.
                    var intParameterFactory = new ScriptParameterFactory<int>
                                                  {
                                                      DefaultValue = (int)element.Attribute("defaultValue"),
                                                      MinValue = (int)element.Attribute("minValue"),
                                                      MaxValue = (int)element.Attribute("maxValue"),
                                                  };

                    // The common attributes are applied after the typed values, so both sets end
                    // up on the same factory.
                    initModifiedFactory(intParameterFactory);

                    // Element only tests that an Enumeration child exists. The options below are
                    // then collected from all Enumeration children.
                    var intEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (intEnumeration != null)
                    {
                        // Each Option contributes its Int child as the value and its name
                        // attribute as the label. An Option without an Int child throws
                        // ArgumentNullException.
                        intParameterFactory.Enumeration = Enumeration<int>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<int, string>((int)option.Element(XName.Get("Int", Ns)), (string)option.Attribute("name"))));
                    }

                    // Create builds the description from the factory's current state.
                    return intParameterFactory.Create();
                // Floating-point text is parsed with XML number rules independent of the current
                // culture, so "1.5" is valid and "1,5" is not.
                case "FloatParameterDescription":
                    var floatParameterFactory = new ScriptParameterFactory<float>
                                                    {
                                                        DefaultValue = (float)element.Attribute("defaultValue"),
                                                        MinValue = (float)element.Attribute("minValue"),
                                                        MaxValue = (float)element.Attribute("maxValue"),
                                                    };

                    // Same common attributes as for the int case.
                    initModifiedFactory(floatParameterFactory);

                    var floatEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (floatEnumeration != null)
                    {
                        // Options here read their value from a Float child.
                        floatParameterFactory.Enumeration = Enumeration<float>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<float, string>((float)option.Element(XName.Get("Float", Ns)), (string)option.Attribute("name"))));
                    }

                    return floatParameterFactory.Create();
                // Same pattern as the float case, with Double children in the options.
                case "DoubleParameterDescription":
                    var doubleParameterFactory = new ScriptParameterFactory<double>
                                                     {
                                                         DefaultValue = (double)element.Attribute("defaultValue"),
                                                         MinValue = (double)element.Attribute("minValue"),
                                                         MaxValue = (double)element.Attribute("maxValue"),
                                                     };

                    initModifiedFactory(doubleParameterFactory);

                    var doubleEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (doubleEnumeration != null)
                    {
                        // Options here read their value from a Double child.
                        doubleParameterFactory.Enumeration = Enumeration<double>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<double, string>((double)option.Element(XName.Get("Double", Ns)), (string)option.Attribute("name"))));
                    }

                    return doubleParameterFactory.Create();
                // minValue and maxValue are also required for booleans even though they are only
                // booleans.
                case "BooleanParameterDescription":
                    var boolParameterFactory = new ScriptParameterFactory<bool>
                                                   {
                                                       DefaultValue = (bool)element.Attribute("defaultValue"),
                                                       MinValue = (bool)element.Attribute("minValue"),
                                                       MaxValue = (bool)element.Attribute("maxValue"),
                                                   };

                    initModifiedFactory(boolParameterFactory);

                    var boolEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (boolEnumeration != null)
                    {
                        // Options here read their value from a Boolean child.
                        boolParameterFactory.Enumeration = Enumeration<bool>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<bool, string>((bool)option.Element(XName.Get("Boolean", Ns)), (string)option.Attribute("name"))));
                    }

                    return boolParameterFactory.Create();
                // String casts of missing attributes yield null instead of throwing, so all three
                // values are optional here.
                case "StringParameterDescription":
                    var stringParameterFactory = new ScriptParameterFactory<string>
                                                     {
                                                         DefaultValue = (string)element.Attribute("defaultValue"),
                                                         MinValue = (string)element.Attribute("minValue"),
                                                         MaxValue = (string)element.Attribute("maxValue"),
                                                     };

                    initModifiedFactory(stringParameterFactory);

                    var stringEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (stringEnumeration != null)
                    {
                        // An Option without a String child gets a null value.
                        stringParameterFactory.Enumeration = Enumeration<string>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<string, string>((string)option.Element(XName.Get("String", Ns)), (string)option.Attribute("name"))));
                    }

                    return stringParameterFactory.Create();
                // Reference parameters take no default, minimum or maximum from the XML; only the
                // common attributes and options are applied.
                case "ReferenceParameterDescription":
                    var referenceParameterFactory = new ScriptParameterFactory<MachineObjectReference>();

                    initModifiedFactory(referenceParameterFactory);

                    var referenceEnumeration = element.Element(XName.Get("Enumeration", Ns));
                    if (referenceEnumeration != null)
                    {
                        // Each option's Reference text goes through ToUri before
                        // MachineObjectReference.FromAddress, so an empty or missing Reference
                        // passes null to FromAddress.
                        referenceParameterFactory.Enumeration = Enumeration<MachineObjectReference>.FromPairs(element.Elements(XName.Get("Enumeration", Ns)).Elements(XName.Get("Option", Ns)).Select(option => new KeyValuePair<MachineObjectReference, string>(MachineObjectReference.FromAddress(ToUri((string)option.Element(XName.Get("Reference", Ns)))), (string)option.Attribute("name"))));
                    }

                    return referenceParameterFactory.Create();
            }

            // Reached only when no case returned. The XmlException is rewrapped by Load.
            throw new XmlException("Unsupported parameter type: " + element.Name.LocalName);
        }

        /// <summary>
        /// Converts a <paramref name="uriString"/> to an <see cref="Uri"/>.
        /// </summary>
        /// <param name="uriString">
        /// The URI as a string.
        /// </param>
        /// <returns>
        /// The resulting <see cref="Uri"/>
        /// </returns>
        private static Uri ToUri(string uriString)
        {
            // Null or empty input gives null rather than an exception. Relative text is resolved
            // against the fixed base, and text that is already an absolute URI replaces the base.
            // Malformed text throws UriFormatException.
            return string.IsNullOrEmpty(uriString) ? null : new Uri(new Uri("pal://localhost"), uriString);
        }
    }
}
