/*
 * Builds the driver's capability definitions from the machine data service and copies their
 * parameters into other definition containers. InitializeDefinitions first indexes which module
 * descriptions list each capability. It then creates one definition per driver-visible capability,
 * mapping the driver's own computed parameters before the service's parameters. A second pass
 * links each definition to its inherited capabilities. During mapping, a unitless double parameter
 * can take its unit from the implementing modules when they all agree on one unit symbol.
 * SetCapabilityParameters later copies the finished capability parameters into a given container,
 * with driver-computed values taking precedence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionCapabilityManager : DefinitionManagerBase<DriverCapabilityDefinition>
    {
        static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Reverse index from a capability name to every module description that lists it. It is
        /// filled by InitWrokaroundCapabilityQuantityParametersCorrection and read by
        /// GetDescriptionOfImplementedParameter.
        /// </summary>
        private Dictionary<string, List<IMachineObjectDescriptionData>> capabilityUsedModules = new Dictionary<string, List<IMachineObjectDescriptionData>>();

        internal DefinitionCapabilityManager(IMachineDataService machineDataService)
            : base(machineDataService)
        {
        }
        /// <summary>
        /// Walks every module description and appends the module to the list of each capability it
        /// declares. For example, modules A and B that both list "ITool" give "ITool" -&gt; [A, B].
        /// This must run before capability parameters are mapped, because unit correction looks
        /// modules up here.
        /// </summary>
        private void InitWrokaroundCapabilityQuantityParametersCorrection()
        {
            foreach (IMachineObjectDescriptionData moduleDescription in machineDataService.GetMachineObjectDescriptions())
            {
                IEnumerable<string> capabilitiesOfModule = moduleDescription.Capabilities;
                foreach (string capability in capabilitiesOfModule)
                {
                    if (!capabilityUsedModules.TryGetValue(capability, out List<IMachineObjectDescriptionData> mods))
                    {
                        mods = new List<IMachineObjectDescriptionData>();
                        capabilityUsedModules[capability] = mods;
                    }
                    mods.Add(moduleDescription);
                }
            }
        }
        /// <summary>
        /// Finds a unit for a capability parameter by looking at how the implementing modules
        /// declare the same parameter name, grouped by unit symbol. Modules whose parameter has no
        /// unit are ignored. Null is returned when the capability has no implementing modules.
        /// </summary>
        private IParameterDescription GetDescriptionOfImplementedParameter(string capability, string parameterName)
        {
            if (!capabilityUsedModules.TryGetValue(capability, out List<IMachineObjectDescriptionData> mods))
            {
                return null;
            }

            Dictionary<string, List<IParameterDescription>> parametersByUnit = new Dictionary<string, List<IParameterDescription>>();
            foreach (var mod in mods)
            {
                var param = mod.GetParameterDescription(parameterName);
                if (param.HasUnit)
                {
                    if (!parametersByUnit.TryGetValue(param.Unit.UnitSymbol, out List<IParameterDescription> paramsOfUnit))
                    {
                        paramsOfUnit = new List<IParameterDescription>();
                        parametersByUnit[param.Unit.UnitSymbol] = paramsOfUnit;
                    }
                    paramsOfUnit.Add(param);
                }
            }
            // Zero unit groups yields null, so a capability whose modules never give a unit keeps
            // its own description.
            if (parametersByUnit.Count == 0)
            {
                return null;
            }
            // With exactly one unit symbol, the first module's description in index order is
            // returned. For example, modules A and B both declaring Volume in "uL" give A's
            // description. If A uses "uL" and B uses "mL", two groups exist and the exception
            // below is thrown.
            if (parametersByUnit.Count==1)
            {
                return parametersByUnit.Values.First().First();
            }
            throw new AmbiguousMatchException($"There are ambiguous Units declared for {capability}.{parameterName}");
        }
        /// <summary>
        /// The module index must be built before any mapping, since MapParameters consults it for
        /// unit correction.
        /// </summary>
        protected internal override void InitializeDefinitions()
        {
            InitWrokaroundCapabilityQuantityParametersCorrection();
            base.InitializeDefinitions();
            foreach (ICapabilityDescriptionData capabilityDescription in machineDataService.GetCapabilityDescriptions())
            {
                // Casts to the concrete class, so a description of any other implementation fails
                // here with InvalidCastException.
                CapabilityDescriptionData capabilityData = (CapabilityDescriptionData)capabilityDescription;
                VisibilityLevels visability = capabilityData.Visibility;
                if (!capabilityData.Visibility.HasComponent(VisibilityComponents.Driver))
                {
                    logger.Trace("Omitted Capability " + capabilityData + " because it is not VisibilityComponents.Driver");
                    continue;
                }

                DriverCapabilityDefinition CapabilityDefinition = new DriverCapabilityDefinition(capabilityData.Name, visability);
                // Driver-computed parameters are mapped first. A service parameter with the same
                // name then hits the already-mapped branch in MapParameters and is only traced, so
                // the driver's version wins.
                MapParameters(CapabilityDefinition, GetDriverCustomParamaterMappingForCapability(capabilityData.Name), DriverParameterValueHandling.DriverCalculatedValue);
                MapParameters(CapabilityDefinition, capabilityData.ParameterDescriptions, DriverParameterValueHandling.PalPlusValue);
                // A later capability description with the same name replaces the earlier
                // definition.
                definitions[CapabilityDefinition.Name] = CapabilityDefinition;
            }

            //second iteration: add all Inherited Capabilties
            foreach (DriverCapabilityDefinition definition in definitions.Values)
            {
                List<DriverCapabilityDefinition> inhCapabilities = new List<DriverCapabilityDefinition>();
                var capabilityDescription = machineDataService.GetCapabilityDescription(definition.Name);
                foreach (string inhCapabilityName in capabilityDescription.InheritedCapabilities)
                {
                    // "IMachineObject" is skipped explicitly and is never added as an inherited
                    // definition.
                    if (inhCapabilityName == "IMachineObject")
                        continue;

                    var inhCapability = GetDefinition(inhCapabilityName);
                    if (inhCapability != null)
                    {
                        inhCapabilities.Add(inhCapability);
                    }
                    else
                    {
                        logger.Trace("The inherited capability {0} is not existing for {1}", inhCapabilityName, definition.Name);
                    }
                }
                definition.inheritedCapabilities = inhCapabilities;
            }
        }

        /// <summary>
        /// Adds each parameter to the container with the Internal, Administrator and User
        /// visibility levels. A name that is already present is never added again.
        /// </summary>
        private void MapParameters(DriverParameterDefinitionContainer capabilityContainer, IEnumerable<IParameterDescription> parameters, DriverParameterValueHandling valueHandling)
        {
            foreach (IParameterDescription parameterDescription in parameters)
            {
                if (!capabilityContainer.HasParameter(parameterDescription.Name))
                {
                    var newParameter = new DriverParameterDefinition(parameterDescription, valueHandling, VisibilityLevels.Internal | VisibilityLevels.Administrator | VisibilityLevels.User);

                    // Only double parameters without a unit are corrected. For example, a
                    // capability's unitless "Volume" takes the module description declared in "uL"
                    // when every implementing module that gives a unit uses "uL". If the units
                    // conflict, the AmbiguousMatchException propagates out of initialization.
                    if (parameterDescription.ValueType == typeof(double) && !parameterDescription.HasUnit)
                    {
                        var implemParam = this.GetDescriptionOfImplementedParameter(capabilityContainer.Name, parameterDescription.Name);
                        if (implemParam != null && implemParam.HasUnit)
                        {
                            newParameter = new DriverParameterDefinition(implemParam, valueHandling, VisibilityLevels.Internal | VisibilityLevels.Administrator | VisibilityLevels.User);
                            logger.Trace("Correcting Capability [{0}.{1}] using the Unit={2}", capabilityContainer.Name, parameterDescription.Name, newParameter.UnitSymbol);
                        }
                    }

                    capabilityContainer.MapParameterDefinition(newParameter, MapParameterBehavior.SetOnce);
                }
                else
                {
                    // A duplicate among driver-computed parameters is an error. A duplicate from
                    // the service only repeats a name that has already been mapped, so it is
                    // logged and skipped.
                    if (valueHandling == DriverParameterValueHandling.DriverCalculatedValue)
                    {
                        throw new Exception("Capability (DriverCalculated) Parameter [" + parameterDescription.Name + "] is already mapped");
                    }
                    logger.Trace("Capability Parameter [{0}.{1}] is already mapped", capabilityContainer.Name, parameterDescription.Name);
                }
            }
        }

        /// <summary>
        /// Rebuilds a container's capability links from the given names. Names with no definition
        /// are skipped without logging. The inheritance list is replaced rather than extended, so
        /// capabilities applied by an earlier call do not linger.
        /// </summary>
        internal void SetCapabilityParameters(DriverParameterDefinitionContainer definitionContainer, IEnumerable<string> capabilityNames)
        {
            //reset inheritance
            definitionContainer.inheritedCapabilities = new List<DriverCapabilityDefinition>();

            foreach (string capabilityName in capabilityNames)
            {
                var capability = GetDefinition(capabilityName);
                if (capability != null)
                {
                    //add inheritance explicitely
                    definitionContainer.inheritedCapabilities.Add(capability);

                    // Capabilities are applied in the order given. A driver-computed parameter
                    // from a later capability replaces an earlier one with the same name, while
                    // for service parameters whatever was mapped first stays.
                    foreach (DriverParameterDefinition parameterDefinition in capability)
                    {
                        if (parameterDefinition.ValueHandling == DriverParameterValueHandling.DriverCalculatedValue)
                        {
                            //Overwrite any previously set Module Parameter 
                            definitionContainer.MapParameterDefinition(parameterDefinition, MapParameterBehavior.Override);
                        }
                        else
                        {
                            //ignore any capability Parameter if the definition has been previously set by a module
                            definitionContainer.MapParameterDefinition(parameterDefinition, MapParameterBehavior.DoNothingIfExisting);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Static table of driver-computed parameters, keyed by capability name and compared
        /// case-insensitively. Because this is an iterator, each enumeration creates fresh
        /// parameter objects. Capability names not listed here yield an empty sequence.
        /// </summary>
        static private IEnumerable<IParameterDescription> GetDriverCustomParamaterMappingForCapability(string capability)
        {
            //init static mapping
            if ("ITool".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                || "IToolFiber".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                || "IToolLiquid".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                || "IToolFluid".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                || "IToolGas".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                || "IToolLc".Equals(capability, StringComparison.InvariantCultureIgnoreCase)
                )
            {
                // Volume and Length carry units from UnitPool, so they are never candidates for
                // the unitless-double correction in MapParameters.
                yield return new ParameterFactory<double> { Unit = UnitPool.GetUnit("uL", 10) }.Create("Volume");
                yield return new ParameterFactory<double> { Unit = UnitPool.GetUnit("mm", 4) }.Create("Length");
                yield return new ParameterFactory<string>().Create("Type");
                // Of the tool capabilities, only "IToolGas" gets the extra heater reference
                // parameter.
                if ("IToolGas".Equals(capability, StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return new ParameterFactory<MachineObjectReference>().Create("SyringeHeaterReference");
                }
            }
            else if ("IInjector".Equals(capability, StringComparison.InvariantCultureIgnoreCase))
            {
                yield return new ParameterFactory<string>().Create("Type");
            }
            else if ("IWashStation".Equals(capability, StringComparison.InvariantCultureIgnoreCase))
            {
                yield return new ParameterFactory<string>().Create("Type");
            }
            else if ("ITray".Equals(capability, StringComparison.InvariantCultureIgnoreCase))
            {
                yield return new ParameterFactory<string>().Create("Description");
                yield return new ParameterFactory<string>().Create("TrayType");
                yield return new ParameterFactory<string>().Create("TrayVialTypeName");
                yield return new ParameterFactory<string>().Create("TrayContainerName");
                yield return new ParameterFactory<MachineObjectReference>().Create("TrayContainerReference");
                yield return new ParameterFactory<MachineObjectReference>().Create("TrayVialTypeReference");
                yield return new ParameterFactory<int>().Create("Count");
                yield return new ParameterFactory<int>().Create("SlotIndex");
                yield return new ParameterFactory<string>().Create("SlotName");
            }
            else if ("IParkSlot".Equals(capability, StringComparison.InvariantCultureIgnoreCase))
            {
                yield return new ParameterFactory<string>().Create("ParkStationName");
                yield return new ParameterFactory<MachineObjectReference>().Create("Tool");
            }
            else
            {
                yield break;
            }
        }
    }
}
