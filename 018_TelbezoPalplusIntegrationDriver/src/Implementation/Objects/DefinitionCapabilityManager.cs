namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System;
	using System.Collections.Generic;
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.Base.Units;
	using Telbezo.Palplus.PalPlusApi;
	using NLog;

	/// <summary>
	/// The definition manager capabilities
	/// </summary>
	internal class DefinitionCapabilityManager : DefinitionManagerBase<DriverCapabilityDefinition>
	{
		/// <summary>
		/// The logger
		/// </summary>
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionCapabilityManager" /> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		internal DefinitionCapabilityManager(IMachineDataService machineDataService)
			: base(machineDataService)
		{
		}

		/// <summary>
		/// Initializes the definitions.
		/// </summary>
		protected internal override void InitializeDefinitions()
		{
			// This clears earlier entries; the two loops below depend on working from a fresh
			// dictionary.
			base.InitializeDefinitions();

			foreach (ICapabilityDescriptionData capabilityDescription in machineDataService.GetCapabilityDescriptions())
			{
				var capabilityDescriptionData = (CapabilityDescriptionData)capabilityDescription;
				var visibility = capabilityDescriptionData.Visibility;
				// Capabilities not marked for the direct execution driver are skipped entirely, so
				// they also cannot be resolved later as inherited capabilities.
				if (!capabilityDescriptionData.Visibility.HasComponent(VisibilityComponents.DirectExecutionDriver))
				{
					logger.Trace("Omitted Capability " + capabilityDescriptionData);
					continue;
				}

				// Only capabilities that implement IMachineObject get a definition; the others are
				// dropped without a log entry.
				if (capabilityDescriptionData.Implements("IMachineObject"))
				{
					var definition = new DriverCapabilityDefinition(capabilityDescriptionData.Name, visibility);
					// Driver-calculated parameters are mapped first, so a service parameter with
					// the same name is kept out, traced instead of replacing it.
					MapParameters(definition, GetDriverCustomParamaterMappingForCapability(capabilityDescriptionData.Name), DriverParameterValueHandling.DriverCalculatedValue);
					MapParameters(definition, capabilityDescriptionData.ParameterDescriptions, DriverParameterValueHandling.PalPlusValue);

					// A duplicate capability name overwrites the earlier definition.
					definitions[definition.Name] = definition;
				}
			}

			// now evaluate inherited capabilities
			foreach (var rewriteTimeDefinition in definitions.Values)
			{
				var inheritedDefinitions = new List<DriverCapabilityDefinition>();
				var capabilityDescription = this.machineDataService.GetCapabilityDescription(rewriteTimeDefinition.Name);
				foreach (var inheritedCapability in capabilityDescription.InheritedCapabilities)
				{
					// IMachineObject is the root marker and is never linked as an inherited
					// definition.
					if (inheritedCapability == "IMachineObject")
					{
						continue;
					}
					var inheritedDefinition = this.GetDefinition(inheritedCapability);
					if (inheritedDefinition != null)
					{
						inheritedDefinitions.Add(inheritedDefinition);
					}
					else
					{
						// An inherited capability that was filtered out or never defined is logged
						// and left out, not treated as an error.
						logger.Warn("The inhertided capability {0} is not existing for {1}", inheritedCapability, rewriteTimeDefinition.Name);
					}

				}
				// Each time this runs, the inherited list is replaced rather than added to.
				rewriteTimeDefinition.inheritedCapabilities = inheritedDefinitions;
			}
		}

		/// <summary>
		/// Maps the parameters.
		/// </summary>
		/// <param name="definitionContainer">The definition container.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="valueHandling">The value handling.</param>
		/// <exception cref="System.Exception">A driver calculated capability parameter is already mapped</exception>
		private void MapParameters(DriverParameterDefinitionContainer definitionContainer, IEnumerable<IParameterDescription> parameters, DriverParameterValueHandling valueHandling)
		{
			foreach (var parameter in parameters)
			{
				// The first mapping of a name wins; later mappings never overwrite it.
				if (!definitionContainer.HasParameter(parameter.Name))
				{
					// Every mapped capability parameter gets VisibilityLevels.All, whatever
					// visibility the description gave it.
					DriverParameterDefinition parameterDefintion = new DriverParameterDefinition(parameter, valueHandling, VisibilityLevels.All);
					definitionContainer.MapParameterDefinition(parameterDefintion);
				}
				else
				{
					// A clash among driver-calculated parameters means the custom mapping lists
					// the same name twice, so it fails loudly. A clash from the service is only
					// traced.
					if (valueHandling == DriverParameterValueHandling.DriverCalculatedValue)
					{
						throw new Exception("Capability (DriverCalculated) Parameter [" + parameter.Name + "] is already mapped");
					}
					else
					{
						logger.Trace("Capability Parameter [" + definitionContainer.Name + "." + parameter.Name + "] is already mapped");
					}
				}
			}
		}

		/// <summary>
		/// Applies this capability data to the given definition container as well as all inherited capabilities
		/// </summary>
		/// <param name="definitionContainer">The definition container.</param>
		/// <param name="capabilityNames">The capability names.</param>
		internal void SetCapabilityParameters(DriverParameterDefinitionContainer definitionContainer, IEnumerable<string> capabilityNames)
		{
			// Any inherited list that was already set is discarded and rebuilt from
			// capabilityNames.
			definitionContainer.inheritedCapabilities = new List<DriverCapabilityDefinition>();
			foreach (var capability in capabilityNames)
			{
				var capabilityDefinition = this.GetDefinition(capability);
				// Unknown or filtered capability names are skipped without any log entry.
				if (capabilityDefinition != null)
				{
					definitionContainer.inheritedCapabilities.Add(capabilityDefinition);

					foreach (DriverParameterDefinition parameter in capabilityDefinition)
					{
						// Parameters are mapped in capability order; how MapParameterDefinition
						// handles a name that is already present is up to the container.
						definitionContainer.MapParameterDefinition(parameter);
					}
				}
			}
		}

		/// <summary>
		/// Gets the driver custom paramater mapping for capability.
		/// </summary>
		/// <param name="capability">The capability.</param>
		/// <returns>IEnumerable&lt;IParameterDescription&gt;.</returns>
		private static IEnumerable<IParameterDescription> GetDriverCustomParamaterMappingForCapability(string capability)
		{
			// Names are compared ignoring case, so "itool" and "ITool" get the same extra
			// parameters.
			if (
				string.Equals(capability, "ITool", StringComparison.InvariantCultureIgnoreCase) ||
				string.Equals(capability, "IToolFiber", StringComparison.InvariantCultureIgnoreCase) ||
				string.Equals(capability, "IToolLiquid", StringComparison.InvariantCultureIgnoreCase) ||
				string.Equals(capability, "IToolFluid", StringComparison.InvariantCultureIgnoreCase) ||
				string.Equals(capability, "IToolGas", StringComparison.InvariantCultureIgnoreCase) ||
				string.Equals(capability, "IToolLC", StringComparison.InvariantCultureIgnoreCase))
			{
				// This is an iterator, so the parameter objects are created anew on each
				// enumeration.
				yield return
					new ParameterFactory<double>
					{
						Unit = UnitPool.GetUnit("µL", (short)UnitSpecConstants.Volume)
					}.Create("Volume");	// over ride unit value to "µL" tp show in tc designer

				yield return
					new ParameterFactory<double>
					{
						Unit = UnitPool.GetUnit("mm", (short)UnitSpecConstants.Length)
					}.Create("Length");	// last but not least, also define length

				yield return
					new ParameterFactory<string>().Create("Type");	// do not use property type, since not existing for direct execution
			}
			else if (string.Equals(capability, "IInjector", StringComparison.InvariantCultureIgnoreCase))
			{
				yield return
					new ParameterFactory<string>().Create("Type");	// do not use property type, since not existing for direct execution
			}
			else if (string.Equals(capability, "IWashStation", StringComparison.InvariantCultureIgnoreCase))
			{
				yield return
					new ParameterFactory<string>().Create("Type");	// do not use property type, since not existing for direct execution
			}
			else if (string.Equals(capability, "ITray", StringComparison.InvariantCultureIgnoreCase))
			{
				yield return
					new ParameterFactory<string>().Create("Description");	// do not use property type, since not existing for direct execution

				yield return
					new ParameterFactory<string>().Create("TrayType");	// new property

				yield return
					new ParameterFactory<string>().Create("TrayVialTypeName");	// new property

				yield return
					new ParameterFactory<string>().Create("TrayContainerName");

				yield return
					new ParameterFactory<MachineObjectReference>().Create("TrayVialTypeReference");	// new property

				yield return
					new ParameterFactory<int>().Create("Count");

				yield return
					new ParameterFactory<int>().Create("SlotIndex");	// new property

				yield return
					new ParameterFactory<string>().Create("SlotName");
			}
			else if (String.Equals(capability, "ITemperatureControl", StringComparison.InvariantCultureIgnoreCase))
			{
				yield return
					new ParameterFactory<double>
					{
						Unit = UnitPool.GetUnit("°C", (short)UnitSpecConstants.Temperature)
					}.Create("ActualTemperature");	// over ride unit value to "°C" tp show in tc designer
			}
			else if (String.Equals(capability, "IParkSlot", StringComparison.InvariantCultureIgnoreCase))
			{
				yield return
					new ParameterFactory<string>().Create("ParkStationName");	// new property

				yield return
					new ParameterFactory<MachineObjectReference>().Create("Tool");	// new property
			}
		}
	}
}
