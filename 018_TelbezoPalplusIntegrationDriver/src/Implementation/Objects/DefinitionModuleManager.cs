namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System.Collections.Generic;
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;
	using NLog;

	/// <summary>
	/// The definition manager module
	/// </summary>
	internal class DefinitionModuleManager : DefinitionManagerCapabilityAndFilterBase<DriverModuleDefinition>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionModuleManager" /> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		/// <param name="capabilityManager">The capability manager.</param>
		/// <param name="applyVisabilityFilter">if set to <c>true</c> [apply visability filter].</param>
		internal DefinitionModuleManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
			: base(machineDataService, capabilityManager, applyVisabilityFilter)
		{
		}

		/// <summary>
		/// Provides the description containers.
		/// </summary>
		/// <returns>IEnumerable&lt;IParameterDescriptionContainer&gt;.</returns>
		protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
		{
			// Every machine object description is returned, with no capability exclusion like the
			// one used for activities.
			foreach (var moduleDescription in machineDataService.GetMachineObjectDescriptions())
			{
				yield return moduleDescription;
			}
		}

		/// <summary>
		/// Gets the container visability.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>VisibilityLevels.</returns>
		protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
		{
			// The cast requires every container to come from GetMachineObjectDescriptions;
			// anything else throws InvalidCastException.
			var moduleDescription = (IMachineObjectDescriptionData)container;
			return moduleDescription.Visibility;
		}

		/// <summary>
		/// Provides the container capabilities.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;System.String&gt;.</returns>
		protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
		{
			var moduleDescription = (IMachineObjectDescriptionData)container;
			return moduleDescription.Capabilities;
		}

		/// <summary>
		/// Provides the container parameters.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;IParameterDescription&gt;.</returns>
		protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
		{
			// Unlike the activity managers, no cast is needed, since the parameters are read
			// straight from the container interface.
			return container.ParameterDescriptions;
		}

		/// <summary>
		/// Gets the parameter visability.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns>VisibilityLevels.</returns>
		protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
		{
			return parameter.Visibility;
		}
	}
}
