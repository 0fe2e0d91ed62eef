namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;
	using NLog;

	/// <summary>
	/// The definition manager activity results
	/// </summary>
	internal class DefinitionActivityResultsManager : DefinitionActivityManager
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionActivityResultsManager"/> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		/// <param name="capabilityManager">The capability manager.</param>
		internal DefinitionActivityResultsManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager)
			: base(machineDataService, capabilityManager, false)
		{

		}

		/// <summary>
		/// Provides the description containers.
		/// </summary>
		/// <returns>IEnumerable&lt;IParameterDescriptionContainer&gt;.</returns>
		protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
		{
			// Unlike the base class, this keeps internal and utility activities and selects by
			// having outputs instead.
			foreach (var activityDescription in this.machineDataService.GetActivityDescriptions(true))
			{

				// Activities with no output parameters have no results to describe, so they are
				// skipped.
				if (activityDescription.OutputParameterDescriptions.Count() > 0) 
				{
					yield return activityDescription;
				}
			}
		}

		/// <summary>
		/// Provides the container parameters.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;IParameterDescription&gt;.</returns>
		protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
		{
			var activityDescription = (IActivityDescriptionData)container;
			// Only the output parameters are exposed, so a definition here describes an activity's
			// results and not its inputs.
			return activityDescription.OutputParameterDescriptions;
		}
	}
}
