/*
 * Loads an offline machine configuration from a file path when constructed, then builds and loads
 * a DefinitionsManager over the configured data service. The Get methods expose that manager's
 * modules, activities and capabilities as parameter definition containers. The remaining methods
 * turn containers and parameter definitions into text fragments: type names, parameter declaration
 * lists, help lines, visibility levels and capability lists. Only the Get methods and
 * GetCapabilityInterfacesFor depend on the loaded definitions. The formatting methods work on
 * whatever definitions they are given.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Scheduler;
using Telbezo.Palplus.PalPlusApi.Sampling;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

// ReSharper disable once CheckNamespace
namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Helps creating driver objects. Uses an offline configuration to parse the existing modules
    /// and activities and converts the content to strings.
    /// </summary>
    public class DriverObjectsCreationHelper
    {
        /// <summary>
        /// Offline service factory created in the constructor. It supplies both the offline service
        /// that reads the configuration and the data service handed to definitionManager.
        /// </summary>
        private IServiceFactory machineServiceFactory;
        private DefinitionsManager definitionManager;

        public DriverObjectsCreationHelper(string configPath)
            : this(configPath, true)
        {
        }

        public DriverObjectsCreationHelper(string configPath, bool doFilter)
        {
            System.Console.WriteLine("DriverObjectsCreationHelper " + configPath);
            this.ConfigPath = configPath;
            var provider = new FilePalPlusDataProvider(ConfigPath);
            machineServiceFactory = PalPlusMachineServiceFactory.CreateOffline();
            var initialOfflineService = machineServiceFactory.GetService<IMachineOfflineService>();
            // The configuration is read into the factory before the definitions manager is created
            // from the same factory's data service and told to load its definitions.
            initialOfflineService.ReadConfiguration(provider);
            definitionManager = new DefinitionsManager(machineServiceFactory.GetService<IMachineDataService>(), doFilter);
            definitionManager.LoadDefinitions();
        }

        public string ConfigPath { get; private set; }

        public string ToClassName(string name)
        {
            return DefinitionsManager.ToModuleClassName(name, false);
        }

        /// <summary>
        /// Upper-cases only the first character, so "speed" becomes "Speed". An empty string makes
        /// Substring(0, 1) throw ArgumentOutOfRangeException.
        /// </summary>
        public string ToCamelCase(string name)
        {
            // upper case first letter
            return name.Substring(0, 1).ToUpper() + name.Substring(1);
        }

        /// <summary>
        /// Writes each parameter as " ///Name", adding "*" when it is mandatory, and puts "," plus
        /// a newline between entries. For a mandatory a and an optional b the result is " ///a*,"
        /// then a newline, then " ///b".
        /// </summary>
        public string ToHelpText(IParameterDefinitionContainer activityData)
        {
            StringBuilder sb = new StringBuilder();
            var values = activityData.ToList();
            if (values.Count == 0)
            {
                return " ///";
            }
            int loop = 0;
            foreach (var p in values)
            {
                loop = loop + 1;
                sb.AppendFormat(" ///{0}{1}", p.Name, p.IsMandatory ? "*" : "");
                if (loop < values.Count)
                    sb.AppendLine(",");
            }
            return sb.ToString();
        }

        /// <summary>
        /// A mandatoryLoop of 0 keeps only mandatory parameters; any other value keeps all of them.
        /// For a mandatory int x and an optional string s, 0 gives "int? x" and 1 gives "int?
        /// x,string s".
        /// </summary>
        public string ToParameterDeclaration(IParameterDefinitionContainer activityData, int mandatoryLoop)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var p in activityData)
            {
                if (mandatoryLoop == 0 && !p.IsMandatory)
                    continue;
                sb.AppendFormat("{0} {1}", ToParameterTypeNullableName(p), p.Name);
                sb.Append(",");
            }
            // Each entry ends with a comma, so the trailing comma is trimmed. If no parameter
            // passes the filter, the result is an empty string.
            return sb.ToString().Trim().TrimEnd(',');
        }

        /// <summary>
        /// Known framework types map to C# keywords or driver entity names. Any other type falls
        /// back to its short Type.Name without a namespace, so DateTime gives "DateTime".
        /// </summary>
        public string ToParameterFunctionTypeName(Type type)
        {
            if (type == typeof(Double))
                return "double";

            if (type == typeof(Single))
                return "float";

            if (type == typeof(Int32))
                return "int";

            if (type == typeof(string))
                return "string";

            if (type == typeof(Boolean))
                return "bool";

            if (type == typeof(MachineObjectReference))
                return "IModuleReference";

            if (type == typeof(Vector))
                return "EuclideanVector";

            return type.Name;
        }

        public string ToParameterTypeName(IParameterDefinition description)
        {
            // Vector is checked before HasUnit, so a vector with a unit still maps to
            // EuclideanVector rather than Quantity.
            if (description.ValueType == typeof(Vector))
                return "EuclideanVector";

            if (description.HasUnit)
                return "Quantity";
            return ToParameterFunctionTypeName(description.ValueType);
        }

        /// <summary>
        /// Returns an empty string for containers that are not DriverParameterDefinitionContainer.
        /// Otherwise it returns the visibility enum name in lower case.
        /// </summary>
        public string GetVisabilityLevel(IParameterDefinitionContainer description)
        {
            DriverParameterDefinitionContainer actDef = description as DriverParameterDefinitionContainer;
            if (actDef == null)
                return string.Empty;

            return actDef.Visability.ToString().ToLower();
        }

        public string GetVisabilityLevel(IParameterDefinition description)
        {
            DriverParameterDefinition paramDef = description as DriverParameterDefinition;
            if (paramDef == null)
                return string.Empty;

            return paramDef.Visability.ToString().ToLower();
        }

        /// <summary>
        /// Same mapping as ToParameterTypeName, but plain value types get a "?" suffix: double
        /// gives "double?" while string stays "string". EuclideanVector and Quantity never get the
        /// suffix.
        /// </summary>
        public string ToParameterTypeNullableName(IParameterDefinition description)
        {
            if (description.ValueType == typeof(Vector))
                return "EuclideanVector";

            if (description.HasUnit)
                return "Quantity";

            string name = ToParameterFunctionTypeName(description.ValueType);
            if (description.ValueType.IsValueType)
                return name + "?";
            return name;
        }

        public IEnumerable<IParameterDefinitionContainer> GetMachineObjectDescriptions()
        {
            // Lazy projection over the manager's collection: items are cast only when the sequence
            // is enumerated.
            return definitionManager.Modules.Select(f => (IParameterDefinitionContainer)f);
        }

        public IEnumerable<IParameterDefinitionContainer> GetActivityDescriptions()
        {
            return definitionManager.Activities.Select(f => (IParameterDefinitionContainer)f);
        }

        public IEnumerable<IParameterDefinitionContainer> GetCapabilityDescriptions()
        {
            return definitionManager.Capabilities.Select(f => (IParameterDefinitionContainer)f);
        }

        /// <summary>
        /// The hard cast throws InvalidCastException for any container that is not a
        /// DriverParameterDefinitionContainer. Every capability is prefixed with a comma, so {"A",
        /// "B"} gives ",A,B", and no capabilities give an empty string.
        /// </summary>
        public string GetCapabilityInterfacesFor(IParameterDefinitionContainer obj)
        {
            StringBuilder sb = new StringBuilder();
            DriverParameterDefinitionContainer mod = (DriverParameterDefinitionContainer)obj;
            foreach (string cap in mod.DisinctInheritedCapabilities)
            {
                sb.Append(',');
                sb.Append(cap);
            }
            return sb.ToString();
        }
    }
}
