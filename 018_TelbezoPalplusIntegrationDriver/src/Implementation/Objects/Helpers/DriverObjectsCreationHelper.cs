/*
 * Loads a PalPlus configuration file offline and exposes its module, activity and capability
 * definitions, plus string helpers that turn parameter definitions into C# type names, parameter
 * lists, help text and interface lists. The constructor reads the configuration into an offline
 * machine service and loads a DefinitionsManager from that factory's data service, and all query
 * methods read that manager. The type-name helpers map value types and units to Quantity,
 * EuclideanVector and C# keywords, in line with the value conversions in
 * DriverParameterDefinition. GetMasterCapabilityParameters merges the parameters of all
 * capabilities by name and reports capabilities that declare a same-named parameter with a
 * different type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Base;
using System.IO;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Helpers
{
    public class DriverObjectsCreationHelper
    {
        /// <summary>
        /// Filtering defaults to on; doFilter is passed on to the DefinitionsManager.
        /// </summary>
        public DriverObjectsCreationHelper(string configPath):this(configPath, true)
        {
        }
        
        public DriverObjectsCreationHelper(string configPath, bool doFilter)
        {
            Console.WriteLine("DriverObjectsCreationHelper " + configPath);
            // A missing file fails with FileNotFoundException before any service is created.
            if (!File.Exists(configPath))
                throw new FileNotFoundException(configPath);
                
            ConfigPath = configPath;                                     
            
            var fileDataProvider = new FilePalPlusDataProvider(ConfigPath);
            
            // The configuration is read into the offline service first, and only then is the
            // DefinitionsManager built over the data service of the same factory and loaded.
            this.machineServiceFactory = PalPlusMachineServiceFactory.CreateOffline();
            var machineService = this.machineServiceFactory.GetService<IMachineOfflineService>();
            machineService.ReadConfiguration(fileDataProvider);
            
            this.definitionManager = new DefinitionsManager(this.machineServiceFactory.GetService<IMachineDataService>(), doFilter);
            this.definitionManager.LoadDefinitions();
        }
        
        public string ConfigPath { get; private set; }
        
        /// <summary>
        /// Uses the same false flag as Module.ToModuleClassName, so both give the same class name.
        /// </summary>
        public string ToClassName(string name)
        {
            return DefinitionsManager.ToModuleClassName(name, false);
        }
        /// <summary>
        /// Upper-cases only the first character, e.g. "speed" becomes "Speed"; an empty string
        /// makes Substring throw.
        /// </summary>
        public string ToCamelCase(string name)
        {
            return name.Substring(0, 1).ToUpper() + name.Substring(1);
        }
        /// <summary>
        /// Lists parameter names with a trailing * on mandatory ones and a comma plus line break
        /// between entries; e.g. mandatory a and optional b give " ///a*," then " ///b". An empty
        /// container yields just " ///".
        /// </summary>
        public string ToHelpText(IParameterDefinitionContainer activityData)
        {
            var helpText = new StringBuilder();  
            
            var parameters = activityData.ToList();
            if (parameters.Count == 0)
                return " ///";
                        
            int i = 0;
            foreach (IParameterDefinition parameter in parameters)
            {
                i++;
                helpText.AppendFormat(" ///{0}{1}", parameter.Name, parameter.IsMandatory ? "*" : "");
                if (i < parameters.Count)
                    helpText.AppendLine(",");
            }     
            
            return helpText.ToString();
        }
        
        /// <summary>
        /// mandatoryLoop 0 keeps only mandatory parameters and any other value keeps all of them.
        /// For example, mandatory double x and optional unit-bearing len give "double? x" for 0 and
        /// "double? x,Quantity len" for 1. The final trim removes the trailing comma, and if no
        /// parameter matches the result is an empty string.
        /// </summary>
        public string ToParameterDeclaration(IParameterDefinitionContainer activityData, int mandatoryLoop)
        {
            var declaration = new StringBuilder();  
            
            foreach (IParameterDefinition parameter in activityData)
            {
                if (mandatoryLoop == 0 && !parameter.IsMandatory)
                    continue;
                
                declaration.AppendFormat("{0} {1}", ToParameterTypeNullableName(parameter), parameter.Name);
                declaration.Append(",");
            }     
            
            return declaration.ToString().Trim().TrimEnd(',');
        }
        
        /// <summary>
        /// Any type not listed falls back to its simple Name, such as Int64 for long.
        /// </summary>
        public string ToParameterFunctionTypeName(Type type)
        {
            if (type == typeof (Double))
                return "double";
            if (type == typeof (Single))
                return "float";
            if (type == typeof (Int32))
                return "int";
            if (type == typeof (String))
                return "string";
            if (type == typeof (Boolean))
                return "bool";
            if (type==typeof(MachineObjectReference))
                return "IModuleReference";
            if (type==typeof(Base.Mathematics.Vector))
                return "EuclideanVector";
                
            return type.Name;
        }
        
        /// <summary>
        /// Vector is checked before the unit, so a vector parameter with a unit maps to
        /// EuclideanVector rather than Quantity, just as DriverParameterDefinition converts such
        /// values.
        /// </summary>
        public string ToParameterTypeName(IParameterDefinition description)
        {
            if (description.ValueType == typeof(Base.Mathematics.Vector))
                return "EuclideanVector";
                
            if (description.HasUnit)
                return "Quantity";
                
            return ToParameterFunctionTypeName(description.ValueType);
        }
        
        /// <summary>
        /// Lower-case visibility name, or an empty string for containers that are not
        /// DriverParameterDefinitionContainer.
        /// </summary>
        public string GetVisabilityLevel(IParameterDefinitionContainer description)
        {
            var implDesc = description as DriverParameterDefinitionContainer;
                
            if (implDesc == null)
                return string.Empty;
                
            return implDesc.Visability.ToString().ToLower();
        }
        
        public string GetVisabilityLevel(IParameterDefinition description)
        {
            var implDesc = description as DriverParameterDefinition;
                
            if (implDesc == null)
                return string.Empty;
                
            return implDesc.Visability.ToString().ToLower();
        }
        
        public bool IsVisabilityLevel(IParameterDefinition description, VisibilityLevels visibilityLevel)
        {
            var implDesc = description as DriverParameterDefinition;
                
            if (implDesc == null)
                return false;
                
            return implDesc.Visability == visibilityLevel;
        }
        
        public bool IsVisabilityLevel(IParameterDefinitionContainer description, VisibilityLevels visibilityLevel)
        {
            var implDesc = description as DriverParameterDefinitionContainer;
                
            if (implDesc == null)
                return false;
                
            return implDesc.Visability == visibilityLevel;
        }
        
        /// <summary>
        /// Same mapping as ToParameterTypeName, but value types get a trailing ?, e.g. "double?" or
        /// "bool?"; string, Quantity and EuclideanVector stay as they are.
        /// </summary>
        public string ToParameterTypeNullableName(IParameterDefinition description)
        {
            if (description.ValueType == typeof(Base.Mathematics.Vector))
                return "EuclideanVector";
                
            if (description.HasUnit)
                return "Quantity";
                
            var typeName = ToParameterFunctionTypeName(description.ValueType);
            if (description.ValueType.IsValueType)
                return typeName + "?";
                    
            return typeName;
        }
        
        #region Query what is in the System so we can Generate it
        /// <summary>
        /// OfType keeps only entries that implement the requested interface and drops any others.
        /// </summary>
        public IEnumerable<IParameterDefinitionContainer> GetMachineObjectDescriptions()
        {
            return definitionManager.Modules.OfType<IParameterDefinitionContainer>();
        }
                
        public IEnumerable<IParameterDefinitionContainer> GetActivityDescriptions()
        {
            return definitionManager.Activities.OfType<IParameterDefinitionContainer>();
        }
                
        public IEnumerable<IDriverCapabilityDefinition> GetCapabilityDescriptions()
        {
            return definitionManager.Capabilities.OfType<IDriverCapabilityDefinition>();
        }

        /// <summary>
        /// Direct cast: a container that is not a DriverCapabilityDefinition throws
        /// InvalidCastException.
        /// </summary>
        public IEnumerable<IParameterDefinition> GetNoneInheritedCapabilityParameters(IParameterDefinitionContainer capability)
        {
            var cap = (DriverCapabilityDefinition)capability;
            return cap.GetNoneInheritedParameters();
        }
        #endregion
        
        #region Interface Extension
        /// <summary>
        /// Each inherited capability name is preceded by a comma, e.g. A and B give ",A,B" and none
        /// gives an empty string, so the result can follow an existing base list.
        /// </summary>
        public string GetCapabilityInterfacesFor(IParameterDefinitionContainer obj)
        {
            var sb = new StringBuilder();   
            
            var impl = (DriverParameterDefinitionContainer)obj;
            
            foreach (string cap in impl.DisinctInheritedCapabilities)
            {
                sb.Append(',');
                sb.Append(cap);
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// Lists each capability once, ordered by name, in the same leading-comma form; Distinct
        /// relies on the capability definitions' own equality.
        /// </summary>
        public string GetCapabilityInterfacesForMasterCapability()
        {
            var sb = new StringBuilder();   
            
            foreach (IDriverCapabilityDefinition cap in GetCapabilityDescriptions().Distinct().OrderBy(f => f.Name))
            {
                sb.Append(',');
                sb.Append(cap.Name);
            }

            return sb.ToString();
        }
        #endregion
        /// <summary>
        /// Holds the first definition seen for a name, its value type, and how many later
        /// definitions share that name.
        /// </summary>
        class CapCounter
        {
            public int Count;
            public Type Type;
            public IParameterDefinition Parameter;

            public CapCounter(IParameterDefinition type)
            {
                Parameter = type;
                Type = type.ValueType;
            }
        }

        /// <summary>
        /// The first definition of each name is kept and returned. Later ones only raise Count, and
        /// when their ValueType differs, their capability is added to expliciteTypes and a message
        /// is written. For example, Speed as double in A and as int in B returns A's Speed and
        /// lists B. A capability is added once per conflicting parameter, so it can appear more
        /// than once.
        /// </summary>
        public IEnumerable<IParameterDefinition> GetMasterCapabilityParameters(out IEnumerable<IParameterDefinitionContainer> expliciteTypes)
        {
            var dict = new Dictionary<string, CapCounter>();
            var expliciteList = new List<IParameterDefinitionContainer>();

            expliciteTypes = expliciteList;

            foreach (IDriverCapabilityDefinition cap in GetCapabilityDescriptions())
            {
                foreach (IParameterDefinition pDef in cap)
                {
                    string name = pDef.Name;
                    Type type = pDef.ValueType;

                    CapCounter counter = null;
                    
                    if (!dict.TryGetValue(name, out counter))
                    {
                        dict[name] = new CapCounter(pDef);
                    }
                    else
                    {
                        counter.Count++;

                        if (counter.Type != type)
                        {
                            expliciteList.Add(cap);
                            Console.WriteLine("Duplicate Name {0} with different type {1} already={2} for {3}", name, type, counter, cap.Name);
                        }
                    }   
                }
            }

            return dict.Select(f => f.Value.Parameter);
        }
        
        private IServiceFactory machineServiceFactory;
        internal DefinitionsManager definitionManager;
    }
}
