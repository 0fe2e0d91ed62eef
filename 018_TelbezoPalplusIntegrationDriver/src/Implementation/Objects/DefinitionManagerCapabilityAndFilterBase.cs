namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System;
	using System.Collections.Generic;
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;
	using NLog;

	/// <summary>
	/// The definition manager activity (common base class)
	/// </summary>
	/// <typeparam name="T">Description type</typeparam>
	internal abstract class DefinitionManagerCapabilityAndFilterBase<T> : DefinitionManagerBase<T>
		where T : DriverParameterDefinitionContainer, new()
	{
		/// <summary>
		/// The logger
		/// </summary>
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The capability manager
		/// </summary>
		private readonly DefinitionCapabilityManager capabilityManager;

		/// <summary>
		/// The filtered definitions to support visability level
		/// </summary>
		private Dictionary<string, T> _filteredDefinitions;

		/// <summary>
		/// Gets a value indicating whether the <c>Driver Parameter Definition</c> is filtered by its <c>VisabilityLevel</c> or not.
		/// </summary>
		/// <value><c>true</c> if a filter by <c>VisibilityLevel</c> is applied; otherwise, <c>false</c>.</value>
		private readonly bool hasVisabilityFilter = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionManagerCapabilityAndFilterBase{T}"/> class.
		/// </summary>
		/// <param name="capabilityManager">The capability manager.</param>
		/// <param name="machineDataService">The machine data service.</param>
		/// <param name="applyVisabilityFilter">if set to <c>true</c> [apply visability filter].</param>
		internal DefinitionManagerCapabilityAndFilterBase(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
			: base(machineDataService)
		{
			this.capabilityManager = capabilityManager;
			hasVisabilityFilter = applyVisabilityFilter;
		}

		/// <summary>
		/// Provides the description containers.
		/// </summary>
		/// <returns>IEnumerable&lt;IParameterDescriptionContainer&gt;.</returns>
		protected abstract IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers();

		/// <summary>
		/// Gets the container visability.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>VisibilityLevels.</returns>
		protected abstract VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container);

		/// <summary>
		/// Provides the container parameters.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;IParameterDescription&gt;.</returns>
		protected abstract IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container);

		/// <summary>
		/// Gets the parameter visability.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns>VisibilityLevels.</returns>
		protected abstract VisibilityLevels GetParameterVisability(IParameterDescription parameter);

		/// <summary>
		/// Provides the container capabilities.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>IEnumerable&lt;System.String&gt;.</returns>
		protected abstract IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container);

		/// <summary>
		/// Provides a enumerator to iterate through definition collection
		/// </summary>
		/// <returns>Definition enumerator</returns>
		public override IEnumerator<T> GetEnumerator()
		{
			// With the filter on, _filteredDefinitions must be populated; nothing in the shown
			// code assigns it, so it stays null unless a derived class or other code sets it.
			return hasVisabilityFilter ? _filteredDefinitions.Values.GetEnumerator() : base.GetEnumerator();
		}

		/// <summary>
		/// Gets the client definitions only.
		/// </summary>
		/// <value>The client definitions.</value>
		internal IEnumerable<T> ClientDefinitions
		{
			// Same rule as the enumerator: the filtered view when the filter is on, otherwise
			// every loaded definition.
			get { return hasVisabilityFilter ? _filteredDefinitions.Values : Definitions; }
		}

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <param name="driverObject">The driver object.</param>
		/// <returns>ActivityDefinition.</returns>
		public T GetClientDefinition(DriverObject driverObject)
		{
			return GetClientDefinition(driverObject.TypeName);
		}

		/// <summary>
		/// Gets the client definition by hiding tabu <c>Activity Type Definitions</c>.
		/// </summary>
		/// <param name="typeName">Name of the type.</param>
		/// <returns>ActivityDefinition.</returns>
		public T GetClientDefinition(string typeName)
		{
			// Without the filter every loaded definition is visible to clients, so the plain
			// lookup is used.
			if (!hasVisabilityFilter)
			{
				return base.GetDefinition(typeName);
			}
			else
			{
				T definition;
				// A type name missing from the filtered set gives null, the same as an unknown
				// name.
				_filteredDefinitions.TryGetValue(typeName, out definition);
				return definition;
			}
		}
	}
}
