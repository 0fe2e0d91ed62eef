/*
 * Loads a machine configuration from a file through an offline service, then exposes its module,
 * activity and capability definitions along with string helpers that turn parameter definitions
 * into type names, parameter lists, help lines and visibility text. The constructor must finish
 * first, because every definition accessor reads the DefinitionsManager it builds. The type-name
 * helpers share one mapping in ToParameterFunctionTypeName. ToParameterTypeName and
 * ToParameterTypeNullableName check for vectors and units before falling back to that mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    public class DriverObjectsCreationHelper
    {
        /// <summary>
        /// Both services used in the constructor are taken from this one factory instance.
        /// </summary>
        private IServiceFactory machineServiceFactory;
        internal DefinitionsManager definitionManager;

        /// <summary>
        /// Passes true for doFilter, which goes to the DefinitionsManager.
        /// </summary>
        public DriverObjectsCreationHelper(string configPath)
            : this(configPath, true)
        {

        }
        public DriverObjectsCreationHelper(string configPath, bool doFilter)
        {
            Console.WriteLine("DriverObjectsCreationHelper " + configPath);
            this.ConfigPath = configPath;
            FilePalPlusDataProvider provider = new FilePalPlusDataProvider(ConfigPath);
            machineServiceFactory = PalPlusMachineServiceFactory.CreateOffline();
            IMachineOfflineService machineService = machineServiceFactory.GetService<IMachineOfflineService>();
            // The configuration is read before the DefinitionsManager is created and
            // LoadDefinitions runs.
            machineService.ReadConfiguration(provider);

            definitionManager = new DefinitionsManager(machineServiceFactory.GetService<IMachineDataService>(), doFilter);
            definitionManager.LoadDefinitions();
        }

        public string ConfigPath { get; private set; }

        public string ToClassName(string name)
        {
            return DefinitionsManager.ToModuleClassName(name, false);
        }
        public string ToCamelCase(string name)
        {
            // Only the first character is upper-cased, so "speed" becomes "Speed" and the rest
            // stays as it is. An empty string makes Substring throw.
            return name.Substring(0, 1).ToUpper() + name.Substring(1);
        }

        public string ToHelpText(IParameterDefinitionContainer activityData)
        {
            StringBuilder parameterBuilder = new StringBuilder();

            // The container is turned into a list once so that its count can decide where the
            // separators go.
            var collection = activityData.ToList();
            if (collection.Count == 0)
            {
                // An empty container still produces one bare help line.
                return " ///";
            }
            int c = 0;
            foreach (IParameterDefinition item in collection)
            {
                c++;
                // With a mandatory A followed by B, the output is " ///A*," then a newline, then "
                // ///B". The last entry gets no comma.
                parameterBuilder.AppendFormat(" ///{0}{1}", item.Name, item.IsMandatory ? "*" : "");

                if (c < collection.Count)
                {
                    parameterBuilder.AppendLine(",");
                }
            }
            return parameterBuilder.ToString();
        }
        /// <summary>
        /// A mandatoryLoop of 0 keeps only mandatory parameters; any other value keeps all of them.
        /// For a mandatory int x and an optional string s, 0 gives "int? x" and 1 gives "int?
        /// x,string s".
        /// </summary>
        public string ToParameterDeclaration(IParameterDefinitionContainer activityData, int mandatoryLoop)
        {
            StringBuilder builder = new StringBuilder();
            foreach (IParameterDefinition item in activityData)
            {
                if (mandatoryLoop != 0 || item.IsMandatory)
                {
                    builder.AppendFormat("{0} {1}", ToParameterTypeNullableName(item), item.Name);
                    builder.Append(",");
                }
            }
            // Strips the trailing comma left by the loop. If no parameter matched, the result is
            // an empty string.
            return builder.ToString().Trim().TrimEnd(new char[] { ',' });

        }

        public string ToParameterFunctionTypeName(Type type)
        {
            if (type == typeof(double))
            {
                return "double";
            }
            if (type == typeof(float))
            {
                return "float";
            }
            if (type == typeof(int))
            {
                return "int";
            }
            if (type == typeof(string))
            {
                return "string";
            }
            if (type == typeof(bool))
            {
                return "bool";
            }
            if (type == typeof(Base.MachineObjectReference))
            {
                return "IModuleReference";
            }
            if (type == typeof(Base.Mathematics.Vector))
            {
                return "EuclideanVector";
            }
            // Unmapped types fall back to the bare CLR name, so long becomes "Int64".
            return type.Name;
        }
        public string ToParameterTypeName(IParameterDefinition description)
        {
            // The vector check comes before the unit check, so a vector that has a unit is still
            // EuclideanVector.
            if (description.ValueType == typeof(Telbezo.Palplus.Base.Mathematics.Vector))
            {
                return "EuclideanVector";
            }
            if (description.HasUnit)
            {
                return "Quantity";
            }
            return ToParameterFunctionTypeName(description.ValueType);
        }

        public string GetVisabilityLevel(IParameterDefinitionContainer description)
        {
            // Anything that is not the driver container type has no visibility level and yields an
            // empty string. Otherwise the result is the enum name in lower case.
            Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinitionContainer driverItem = description as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinitionContainer;
            if (driverItem == null)
            {
                return string.Empty;
            }
            return driverItem.Visability.ToString().ToLower();
        }

        public string GetVisabilityLevel(IParameterDefinition description)
        {
            Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinition driverItem = description as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinition;
            if (driverItem == null)
            {
                return string.Empty;
            }
            return driverItem.Visability.ToString().ToLower();
        }

        public bool IsVisabilityLevel(IParameterDefinition description, Base.VisibilityLevels visibilityLevel)
        {
            // A non-driver definition never matches any level, so this returns false for it.
            Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinition driverItem = description as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinition;
            if (driverItem == null)
            {
                return false;
            }
            return driverItem.Visability == visibilityLevel;
        }
        public bool IsVisabilityLevel(IParameterDefinitionContainer description, Base.VisibilityLevels visibilityLevel)
        {
            Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinitionContainer driverItem = description as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverParameterDefinitionContainer;
            if (driverItem == null)
            {
                return false;
            }
            return driverItem.Visability == visibilityLevel;
        }

        public string ToParameterTypeNullableName(IParameterDefinition description)
        {
            if (description.ValueType == typeof(Telbezo.Palplus.Base.Mathematics.Vector))
            {
                return "EuclideanVector";
            }
            if (description.HasUnit)
            {
                return "Quantity";
            }
            string typeName = ToParameterFunctionTypeName(description.ValueType);
            // Only value types get the nullable suffix. An int without a unit becomes "int?",
            // while string stays "string". The Quantity and EuclideanVector results return before
            // this point and never get the suffix.
            if (description.ValueType.IsValueType)
            {
                return typeName + "?";
            }
            return typeName;
        }

        public IEnumerable<IParameterDefinitionContainer> GetMachineObjectDescriptions()
        {
            // The `as` cast yields null for any element that does not implement the interface. The
            // sequence is evaluated lazily against the manager's collection.
            return definitionManager.Modules.Select(f => f as IParameterDefinitionContainer);
        }

        public IEnumerable<IParameterDefinitionContainer> GetActivityDescriptions()
        {
            return definitionManager.Activities.Select(f => f as IParameterDefinitionContainer);
        }

        public IEnumerable<IParameterDefinitionContainer> GetCapabilityDescriptions()
        {
            return definitionManager.Capabilities.Select(f => f as IParameterDefinitionContainer);
        }

        public IEnumerable<IParameterDefinition> GetNoneInheritedCapabilityParameters(IParameterDefinitionContainer capability)
        {
            // The direct cast throws if the container is not a DriverCapabilityDefinition.
            return ((DriverCapabilityDefinition)capability).GetNoneInheritedParameters();
        }

        public string GetCapabilityInterfacesFor(IParameterDefinitionContainer obj)
        {
            StringBuilder builder = new StringBuilder();
            // The direct cast throws for any container that is not a
            // DriverParameterDefinitionContainer.
            DriverParameterDefinitionContainer driverContainer = (DriverParameterDefinitionContainer)obj;
            foreach (string name in driverContainer.DisinctInheritedCapabilities)
            {
                // Every name is preceded by a comma, so names IA and IB give ",IA,IB". With no
                // inherited capabilities, the result is an empty string.
                builder.Append(',');
                builder.Append(name);
            }
            return builder.ToString();
        }


    }


}
