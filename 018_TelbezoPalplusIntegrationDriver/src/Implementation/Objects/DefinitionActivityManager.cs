namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System;
	using System.Collections.Generic;
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;
	using NLog;

	/// <summary>
	/// The definition manager activity
	/// </summary>
	internal class DefinitionActivityManager : DefinitionManagerCapabilityAndFilterBase<DriverActivityDefinition>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionActivityManager"/> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		/// <param name="capabilityManager">The capability manager.</param>
		/// <param name="applyVisabilityFilter">if set to <c>true</c> [apply visability filter].</param>
		internal DefinitionActivityManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
			: base(machineDataService, capabilityManager, applyVisabilityFilter)
		{

		}

		/// <summary>
		/// Provides the container capabilities.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;System.String&gt;.</returns>
		protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
		{
			// The cast assumes every container comes from ProvideDescriptionContainers and so
			// implements IActivityDescriptionData; anything else throws InvalidCastException.
			var activityDescription = (IActivityDescriptionData)container;
			return activityDescription.Capabilities;
		}

		/// <summary>
		/// Provides the description containers.
		/// </summary>
		/// <returns>IEnumerable&lt;IParameterDescriptionContainer&gt;.</returns>
		protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
		{
			foreach (var activityDescription in this.machineDataService.GetActivityDescriptions(true))
			{

				// Activities carrying IInternal or IUtilityActivity never become client-facing
				// definitions.
				if (!activityDescription.HasCapability("IInternal") && !activityDescription.HasCapability("IUtilityActivity"))
				{
					yield return activityDescription;
				}
			}
		}

		/// <summary>
		/// Gets the container visability.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>VisibilityLevels.</returns>
		protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
		{
			var activityDescription = (IActivityDescriptionData)container;
			return activityDescription.Visibility;
		}

		/// <summary>
		/// Provides the container parameters.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;IParameterDescription&gt;.</returns>
		protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
		{
			var activityDescription = (IActivityDescriptionData)container;
			// The input parameter descriptions are read through the container interface; the
			// results manager overrides this to use output parameters instead.
			return ((IParameterDescriptionContainer)activityDescription).ParameterDescriptions;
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
