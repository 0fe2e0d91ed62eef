using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.SampleLibrary;
using IMethodDefinition = Telbezo.Palplus.Integration.Driver.Scheduled.IMethodDefinition;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    #region Interfaces

    /// <summary>
    /// Looks up a translated text for an element, or for one of its attributes when attribute is
    /// given; callers treat null as "not found".
    /// </summary>
    internal interface ITranslationContext
    {
        string ResolveText(string element, string attribute);
    }

    #endregion Interfaces

    #region Implementations

    /// <summary>
    /// Built from a sample builder's script definition. Sample and method parameters keep the order
    /// of the script's parameter descriptions, and groups come from an optional XML document.
    /// </summary>
    internal class MethodDefinition : IMethodDefinition, ITranslationContext
    {
        #region Constants

        public const string SampleParameterSampleIndex = "sampleIndex";
        public const string SampleParameterSampleTray = "sampleRack";
        public const string MethodParameterGasChromatograph = "gasChromatograph";

        #endregion Constants

        #region Fields

        private readonly ISampleBuilder builderPrototype;
        private readonly ParameterCollection metadata = new ParameterCollection();
        private readonly List<IParameterDefinition> methodParameters = new List<IParameterDefinition>();
        private readonly List<IParameterDefinition> sampleParameters = new List<IParameterDefinition>();
        private readonly IDictionary<string, string> resources;
        private readonly List<MethodGroup> methodGroups = new List<MethodGroup>();
        private const string DataContractNamespace = "http://telbezo.ch/pal3/datacontract/v1/";
        private const string CycleNamespace = "http://telbezo.ch/pal3/integration/v1/";

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The builder and its ScriptDefinition, SampleDefinition and MethodDefinition must not be
        /// null. The document may be null, and then no method groups are loaded.
        /// </summary>
        private MethodDefinition(ISampleBuilder builder, IDictionary<string, string> resources, XDocument document)
        {
            // A null resources map becomes an empty one, so ResolveText can always look in it
            // before falling back to the shared resources.
            this.resources = resources ?? new Dictionary<string, string>();
            builderPrototype = builder;
            Description = builder.ScriptDefinition.Description;
            ScriptVersion = builder.ScriptDefinition.ScriptVersion;

            EntryPoint = builder.ScriptDefinition.ScriptSource.EntryPoint;
            // Without a declared return value ReturnType stays null, which HasReturnValue reports
            // as false.
            ReturnType = builder.ScriptDefinition.ReturnValue != null ? builder.ScriptDefinition.ReturnValue.BaseType : null;
            Document = document;

            // Only plain-text script sources supply the script text; for any other source
            // CycleScript stays null.
            PlainTextScriptSource plainTextScriptSource = builder.ScriptDefinition.ScriptSource as PlainTextScriptSource;
            if (plainTextScriptSource != null)
            {
                CycleScript = plainTextScriptSource.Data;
            }

            CycleName = builder.MethodDefinition.MethodName;
            JobProcessingInstruction processingOptions = builder.ScriptDefinition.ProcessingInstruction;
            // Each processing-instruction flag is stored as a boolean in the metadata, so callers
            // read named values instead of testing the bit mask.
            metadata.SetValue("WaitForCdsBeforeStart", (processingOptions & JobProcessingInstruction.WaitForCdsBeforeStart) == JobProcessingInstruction.WaitForCdsBeforeStart);
            metadata.SetValue("WaitForChromatographBeforeStart", (processingOptions & JobProcessingInstruction.WaitForChromatographBeforeStart) == JobProcessingInstruction.WaitForChromatographBeforeStart);
            metadata.SetValue("Overlappable", (processingOptions & JobProcessingInstruction.Overlappable) == JobProcessingInstruction.Overlappable);

            // Sample parameters are converted before method parameters; the ParameterDefinition
            // constructor gets this object as its translation context.
            foreach (IScriptParameterDescription parameterDescription in builder.SampleDefinition.ParameterDescriptions)
            {
                sampleParameters.Add(ToParameterDefinition(parameterDescription));
            }

            foreach (IScriptParameterDescription parameterDescription in builder.MethodDefinition.ParameterDescriptions)
            {
                methodParameters.Add(ToParameterDefinition(parameterDescription));
            }

            if(document != null && document.Root != null)
            {
                // Groups may sit under a Cycle element or straight under the root; the two cases
                // use different namespaces for the Cycle element and the groups element.
                XElement cycleElement = document.Root.Element(XName.Get("Cycle", CycleNamespace));
                XElement methodParameterGroupsElement = null;
                if(cycleElement != null)
                {
                    methodParameterGroupsElement = cycleElement.Element(XName.Get("MethodParameterGroups", DataContractNamespace));
                }
                else
                {
                    methodParameterGroupsElement = document.Root.Element(XName.Get("MethodParameterGroups", DataContractNamespace));
                }

                if (methodParameterGroupsElement == null)
                {
                    // This return is the last step of the constructor, so leaving early skips only
                    // the group loading.
                    return;
                }
                // MoveToContent puts the reader on the MethodParameterGroups element, and Read
                // moves it to the first child, which is what the serializer deserializes.
                XmlReader reader = methodParameterGroupsElement.CreateReader();
                reader.MoveToContent();
                reader.Read();
                PalPlusDataContractSerializer serializer = new PalPlusDataContractSerializer();
                IEnumerable<MethodGroup> groups = serializer.ReadXmlObject(reader) as IEnumerable<MethodGroup>;
                // If the serializer returns anything other than a MethodGroup sequence, no groups
                // are added and nothing is thrown.
                if (groups != null)
                {
                    methodGroups.AddRange(groups);
                }
            }
        }

        /// <summary>
        /// Copies the description's metadata, then runs the default, bounds and option values
        /// through one converter, chosen by value type, so they all share one representation.
        /// </summary>
        private ParameterDefinition ToParameterDefinition(IScriptParameterDescription description)
        {
            ParameterDefinition parameterDefinition = new ParameterDefinition(this)
                                                          {
                                                              ParameterDescription = description,
                                                              Name = description.Name,
                                                              HasBounds = description.HasBounds,
                                                              HasDefault = description.HasDefault,
                                                              UnitFamily = description.UnitFamily,
                                                              IsMandatory = description.IsMandatory,
                                                              TypeName = description.BaseType,
                                                              Unit = description.Unit
                                                          };

            // With the identity converter, values of other types are passed through unchanged.
            Func<object, object> quantityConverter = (internalObject) => internalObject;

            if (description.ValueType == typeof (MachineObjectReference))
            {
                // Module references are reduced to their Address and exposed as IModule; a null
                // reference stays null.
                quantityConverter = reference => { return reference == null ? null : ((MachineObjectReference) reference).Address; };
                parameterDefinition.ValueType = typeof (IModule);
            }
            else if (description.ValueType == typeof (Double))
            {
                // Doubles with a unit are stored in SI and wrapped as a Quantity in the
                // description's unit; doubles without a unit stay raw. The cast fails if a
                // default, bound or option value is null.
                Func<object, object> doubleReader = doubleValue => description.HasUnit ? new Quantity(description.Unit.ConvertFromSI((double) doubleValue), description.Unit) : doubleValue;
                quantityConverter = doubleReader;
                parameterDefinition.ValueType = typeof (Double);
            }
            else
            {
                parameterDefinition.ValueType = description.ValueType;
            }

            parameterDefinition.DefaultValue = quantityConverter(description.DefaultValue);
            parameterDefinition.MaxValue = quantityConverter(description.MaxValue);
            parameterDefinition.MinValue = quantityConverter(description.MinValue);

            var options = new List<IParameterOption>();
            if (description.EnumValues != null)
            {
                for (int i = 0; i < description.EnumValues.Count; i++)
                {
                    // Option values go through the same converter as the bounds, so a unit-bearing
                    // option is a Quantity just like the default.
                    options.Add(new ParameterOption(description.EnumValues.GetEnumOptionName(i), quantityConverter(description.EnumValues.GetEnumValue(i))));
                }
            }

            parameterDefinition.ParameterOptions = options;

            return parameterDefinition;
        }

        /// <summary>
        /// Makes a definition with no text resources and no XML document, so it has no method
        /// groups and its texts come only from the shared resource sets.
        /// </summary>
        internal static MethodDefinition From(ISampleBuilder builder, bool builtIn)
        {
            return CreateDefinitionInternal(builder, builtIn, new Dictionary<string, string>(),null);
        }

        /// <summary>
        /// Makes a definition from a method's definition document, with its text resources and XML document.
        /// </summary>
        internal static MethodDefinition From(string definitionDocument, bool builtIn)
        {
            var result = SampleLibrary.Implementation.ScriptDefinition.SampleBuilder.From(definitionDocument, true);
            return CreateDefinitionInternal((ISampleBuilder)result.JobBuilder, builtIn, result.Resources, result.Document);
        }

        private static MethodDefinition CreateDefinitionInternal(ISampleBuilder builder, bool builtIn, IDictionary<string, string> resources, XDocument document)
        {
            var hasTray = builder.SampleDefinition.HasParameter(SampleParameterSampleTray);
            var hasIndex = builder.SampleDefinition.HasParameter(SampleParameterSampleIndex);

            // A sample target is used only when the sample definition has both the tray and the
            // index parameter; either one alone is not enough.
            return new MethodDefinition(builder, resources, document) { BuiltIn = builtIn, UsesSampleTarget = hasTray && hasIndex };
        }

        /// <summary>
        /// Every call returns the same prototype instance, so all configurations of this definition
        /// share one builder.
        /// </summary>
        public ISampleBuilder CreateBuilder()
        {
            //Do not use a CreateInstance, this would be expensive, i builderPrototype is the builtin builder.
            return builderPrototype;
        }
        /// <summary>
        /// Indicates whether the method has its target defined in the parameters 
        /// </summary>
        public bool UsesSampleTarget { get; private set; }
        public bool BuiltIn { get; set; }

        #endregion Constructor

        #region Public Properties

        /// <summary>Gets the description of the method.</summary>
        /// <value>The method's description.</value>
        public string Description { get; private set; }

        public string ScriptVersion { get; private set; }

        /// <summary>Gets the meta data of the method.</summary>
        /// <value>The method's metadata parameters.</value>
        public ParameterCollection Metadata
        {
            get { return metadata; }
        }

        /// <summary>Gets system entry point of the loaded method script.</summary>
        /// <value>The entry point.</value>
        public string EntryPoint { get; private set; }

        /// <summary>Gets the return type identifier of the loaded method script.</summary>
        /// <value>The type of the return.</ value>
        public string ReturnType { get; private set; }

        /// <summary>Gets a value indicating whether this method definition has a return value.</summary>
        /// <value><c>true</c> if this method definition has a return value; otherwise, <c>false</c>.</value>
        public bool HasReturnValue
        {
            // An empty return type name counts as having no return value, just like null.
            get { return !string.IsNullOrEmpty(ReturnType); }
        }

        public IParameterDefinition GetSampleParameter(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            // Names are compared exactly and case-sensitively. With duplicate names the first
            // added wins, and null means the name is unknown.
            return sampleParameters.FirstOrDefault(candidate => candidate.Name == name);
        }

        public IParameterDefinition GetMethodParameter(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            return methodParameters.FirstOrDefault(candidate => candidate.Name == name);
        }

        public IMethodCategoryGroup GetMethodGroup(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            return methodGroups.FirstOrDefault(candidate => candidate.GroupName == name);
        }


        /// <summary>
        /// Gets the default configuration(parameters names and value) for the loaded cycle.
        /// Returns the method parameters names and their associated value if throw the method ParameterDefinition
        /// </summary>
        public ParameterCollection GetDefaultConfiguration()
        {
            // Holds only method parameters; sample parameters get no default values here.
            ParameterCollection parameters = new ParameterCollection();

            foreach (ParameterDefinition methodParameter in methodParameters)
            {
                // Module references never get a default value here and are left null for the user
                // to pick.
                parameters.SetValueObjectInternal(methodParameter.Name,
                                          methodParameter.ValueType == typeof(IModule) ? null : methodParameter.DefaultValueObject);
            }

            return parameters;
        }

        /// <summary>
        /// Appends after the script-derived parameters, so a name that is already used is hidden
        /// from GetMethodParameter.
        /// </summary>
        public void AddMethodParameter(ParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null) throw new ArgumentNullException("parameterDefinition");
            methodParameters.Add(parameterDefinition);
        }

        public void AddSampleParameter(ParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null) throw new ArgumentNullException("parameterDefinition");
            sampleParameters.Add(parameterDefinition);
        }

        public string CycleScript { get; private set; }

        public string CycleName { get; private set; }

        /// <summary>Gets the method's parameters.</summary>
        /// <value>The method's parameters.</value>
        public IEnumerable<IParameterDefinition> MethodParameters
        {
            get { return methodParameters; }
        }
        /// <summary>Gets the method's parameters.</summary>
        /// <value>The method's parameters.</value>
        public IEnumerable<IParameterDefinition> SampleParameters
        {
            get { return sampleParameters; }
        }

        internal IList<MethodGroup> MethodGroups
        {
            get { return methodGroups; }
        }

        /// <summary>
        /// Gets the Groups defined for the methodParameters
        /// </summary>
        public IEnumerable<IMethodCategoryGroup> MethodParameterCategoryGroups
        {
            // Wraps the live list, so groups added later through MethodGroups show up here too.
            get { return methodGroups.Cast<IMethodCategoryGroup>(); }
        }
        #endregion Public Methods

        internal XDocument Document { get; private set; }


        string ITranslationContext.ResolveText(string element, string attribute)
        {
            // The method's own resources are looked up with spaces removed from the cycle name.
            // The shared resource sets get the cycle name unchanged, and only when the first
            // lookup finds nothing. CycleName must not be null.
            return TextResources.ResolveText(resources, CycleName.Replace(" ", ""), element, attribute) ??
                       TextResources.ResolveText(CycleName, element, attribute);
        }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal class ParameterDefinition : IParameterDefinition
    {
        /// <summary>
        /// Kept only to choose the translation context. A definition that is not an
        /// ITranslationContext gets shared resources without a prefix.
        /// </summary>
        private readonly IMethodDefinition methodDefinition;

        private readonly List<IParameterOption> enumerationOptions = new List<IParameterOption>();
        private object defaultValue;
        private object minValue;
        private object maxValue;
        private readonly ITranslationContext translationContext;

        public ParameterDefinition(IMethodDefinition methodDefinition)
        {
            if (methodDefinition == null) throw new ArgumentNullException("methodDefinition");
            this.methodDefinition = methodDefinition;
            translationContext = methodDefinition as ITranslationContext ?? NoTranslationContext.Instance;
        }
        internal IScriptParameterDescription ParameterDescription { get; set; }

        /// <summary>Indicates whether the parameter is mandatory.</summary>
        /// <value><c>true</c> if this instance is mandatory; otherwise, <c>false</c>.</value>
        public bool IsMandatory { get; set; }

        /// <summary>Gets a value indicating whether this instance is an option list.</summary>
        /// <value><c>true</c> if this instance is a selection list; otherwise, <c>false</c>.</value>
        public bool IsOptionsEnumeration
        {
            get { return enumerationOptions.Count > 0; }
        }

        /// <summary>Gets the available options in option list situations.</summary>
        /// <value>The parameter options.</value>
        public IEnumerable<IParameterOption> ParameterOptions
        {
            get { return enumerationOptions; }
            // Takes a copy of the given sequence; null leaves the option list empty, so
            // IsOptionsEnumeration becomes false.
            internal set
            {
                enumerationOptions.Clear();
                if (value != null)
                {
                    enumerationOptions.AddRange(value);
                }
            }
        }
        /// <summary>Gets the name of the parameter as defined in the cycle-interface.</summary>
        /// <value>The parameter name.</value>
        public string Name { get; internal set; }

        /// <summary>Gets the display name of the parameter.</summary>
        /// ///<remarks>The display name is localized and customized.</remarks>
        /// <value>The parameter's display name.</value>
        public string DisplayName
        {
            // Never returns null; a missing translation gives an empty string.
            get { return translationContext.ResolveText(Name, null) ?? string.Empty; }
        }

        /// <summary>Gets the description of the parameter, using the <see cref="P:System.Threading.Thread.CurrentCulture" />.</summary>
        /// <value>The parameters' description.</value>
        public string Description
        {
            get { return translationContext.ResolveText(Name, "Description") ?? string.Empty; }
        }

        /// <summary>Gets the description of the parameter, using the <see cref="P:System.Threading.Thread.CurrentCulture" />.</summary>
        /// <value>The parameters' description.</value>
        public string HelpText
        {
            get { return translationContext.ResolveText(Name, "HelpText") ?? string.Empty; }
        }

        /// <summary>Gets the unit.</summary>
        /// <value>The unit.</value>
        public Unit Unit { get; internal set; }

        /// <summary>Gets the family of the unit.</summary>
        /// <value>The unit family.</value>
        public string UnitFamily { get; internal set; }

        /// <summary>Indicates whether the parameter has minimum and maximum value bounds.</summary>
        /// <value><c>true</c> if this instance has minimum and maximum value bounds.</ value>
        public bool HasBounds { get; internal set; }

        /// <summary>Indicates whether the parameter has a default value, to be specified in the UI.</summary>
        /// <value><c> true </c> if this instance has a default value; otherwise, <c> false </c>.</value>
        public bool HasDefault { get; internal set; }

        /// <summary>Gets the string of the name of the parameters data type.</summary>
        /// <value>The type's name.</value>
       public string TypeName { get; internal set; }

        /// <summary>Gets the parameters unit, as string.</summary>
        /// <value>The unit symbol.</value>
        public string UnitSymbol
        {
            // Returns null when Unit is null.
            get { return Unit == null ? null : Unit.UnitSymbol; }
        }

        /// <summary>Indicates whether there is a unit defined.</summary>
        /// <value><c>true</c> if this instance has unit; otherwise, <c>false</c>.</value>
        public bool HasUnit
        {
            // A unit whose symbol is empty counts as no unit.
            get { return Unit != null && Unit.UnitSymbol != ""; }
        }

        public Type ValueType { get; internal set; }

        /// <summary>
        /// Returns the stored value without a unit, or converted to the parameter's unit symbol;
        /// MinValueObject returns the stored object as it is.
        /// </summary>
        public object MinValue
        {
            get
            {
                if (String.IsNullOrEmpty(UnitSymbol))
                    return minValue;
                return UnitConverter.ConvertTo(minValue, UnitSymbol);
            }
            internal set { minValue = value; }
        }

        internal object MinValueObject
        {
            get { return minValue; }
        }

        public object MaxValue
        {
            get
            {
                if (String.IsNullOrEmpty(UnitSymbol))
                    return maxValue;
                return UnitConverter.ConvertTo(maxValue, UnitSymbol);
            }
            internal set { maxValue = value; }
        }

        internal object MaxValueObject
        {
            get { return maxValue; }
        }

        public object DefaultValue
        {
            get
            {
                if (String.IsNullOrEmpty(UnitSymbol))
                    return defaultValue;
                return UnitConverter.ConvertTo(defaultValue, UnitSymbol);
            }
            internal set { defaultValue = value; }
        }

        /// <summary>
        /// Builds a new Quantity in the parameter's Unit from the stored SI value, so the default
        /// is given in the parameter's own unit.
        /// </summary>
        internal object DefaultValueObject
        {
            get
            {
                if (defaultValue is Quantity quantity)
                {
                    return new Quantity(Unit.ConvertFromSI(quantity.ValueSI), Unit);
                }
                return defaultValue;
            }
        }

        /// <summary>Gets the value of the specified parameter property as specified in the unit.</summary>
        /// <param name="property">The specified property.</param>
        /// <param name="unit">The specified unit.</param>
        /// <returns>The float value of the parameter</returns>
        public double GetValue(ParameterAttribute property, string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                throw new ArgumentException("The specified target unit is not valid.");
            }

            object value;

            switch (property)
            {
                case ParameterAttribute.Min:
                    value = minValue;
                    break;

                case ParameterAttribute.Max:
                    value = maxValue;
                    break;

                case ParameterAttribute.Default:
                    value = defaultValue;
                    break;
                default:
                    throw new ArgumentException("The specified property type is not supported.");
            }

            return UnitConverter.ConvertTo(value, unit);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[ParameterDefinition: ");
            builder.Append("name=");
            builder.Append(Name);
            builder.AppendFormat(" type={0}", TypeName);
            builder.AppendFormat(" valueType={0}", ValueType);
            builder.Append("]");

            return builder.ToString();
        }
    }

    internal class ParameterOption : IParameterOption
    {
        private readonly object valueObject;

        internal ParameterOption(string name, object value)
        {
            Name = name;
            valueObject = value;
        }

        #region Implementation of IParameterOption

        /// <summary>Gets the name of the options instance.</summary>
        /// <value>The options display name.</value>
        public string Name { get; private set; }

        /// <summary>Gets the parameter value of the options instance.</summary>
        /// <value>The options actual value.</value>
        public object Value
        {
            get { return UnitConverter.ToValue(valueObject); }
        }

        /// <summary>Gets the value of the parameter.</summary>
        /// <typeparam name="T">The parameter type.</typeparam>
        /// <returns>The typed parameter value.</returns>
        public T GetValue<T>()
        {
            // The type check is made on the converted value, not on the stored Quantity.
            object value = UnitConverter.ToValue(valueObject);
            if (!(value is T))
            {
                throw new Exceptions.DriverException(string.Format("The parameter type {0} is not of the requested type {1}.", value != null ? value.GetType().Name : "none", typeof (T)));
            }

            return (T)value;
        }
        /// <summary>Gets the float value of the parameter in a specified unit.</summary>
        /// <param name="unit">The specified unit.</param>
        /// <returns>The parameter value</returns>
        public double GetValue(String unit)
        {
            return UnitConverter.ConvertTo(valueObject, unit);
        }

        /// <summary>Gets the unit.</summary>
        /// <value>The unit.</value>
        public string Unit
        {
            get { return UnitConverter.GetUnit(valueObject); }
        }

        #endregion
    }

    /// <summary>
    /// Fallback for parameters whose method definition gives no translations; it looks only in the
    /// shared resource sets, with an empty prefix.
    /// </summary>
    class NoTranslationContext : ITranslationContext
    {
        private NoTranslationContext()
        {
            
        }
        public string ResolveText(string element, string attribute)
        {
            return TextResources.ResolveText(string.Empty, element, attribute);
        }

        static readonly ITranslationContext instance = new NoTranslationContext();

        internal static ITranslationContext Instance
        {
            get { return instance; }
        }
    }

    #endregion Implementations
}
