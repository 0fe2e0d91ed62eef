namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
	using System.Collections;
	using System.Collections.Generic;
	using Telbezo.Palplus.PalPlusApi;

	/// <summary>
	/// The definition manager base
	/// </summary>
	/// <typeparam name="T">definition type</typeparam>
	internal abstract class DefinitionManagerBase<T> : IEnumerable<T>
		where T : IParameterDefinitionContainer
	{
		/// <summary>
		/// The machine data service
		/// </summary>
		protected readonly IMachineDataService machineDataService;

		/// <summary>
		/// The definitions
		/// </summary>
		protected Dictionary<string, T> definitions;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionManagerBase{T}"/> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		internal DefinitionManagerBase(IMachineDataService machineDataService)
		{
			// No definitions are loaded here; definitions stays null until InitializeDefinitions
			// runs.
			this.machineDataService = machineDataService;
		}

		/// <summary>
		/// Initializes the definitions.
		/// </summary>
		protected internal virtual void InitializeDefinitions()
		{
			// Each call replaces the whole dictionary, so reinitializing drops earlier entries
			// rather than merging them.
			definitions = new Dictionary<string, T>();
		}

		/// <summary>
		/// Gets a value indicating whether this instance is initialized.
		/// </summary>
		/// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
		public bool IsInitialized
		{
			// True after the first InitializeDefinitions call, even when the service returned no
			// entries.
			get { return definitions != null; }
		}

		/// <summary>
		/// Gets the definitions.
		/// </summary>
		/// <value>The definitions.</value>
		internal IEnumerable<T> Definitions
		{
			// Before InitializeDefinitions this and the enumerators throw a
			// NullReferenceException, because definitions is null.
			get { return definitions.Values; }
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection.</returns>
		public virtual IEnumerator<T> GetEnumerator()
		{
			return definitions.Values.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <param name="driverObject">The driver object.</param>
		/// <returns><see cref="IParameterDefinitionContainer"/></returns>
		protected internal IParameterDefinitionContainer GetDefinition(DriverObject driverObject)
		{
			return GetDefinition(driverObject.TypeName);
		}

		/// <summary>
		/// Gets the definition.
		/// </summary>
		/// <param name="typeName">Name of the type.</param>
		/// <returns><see cref="IParameterDefinitionContainer"/></returns>
		protected internal T GetDefinition(string typeName)
		{
			T driverRestrictionDefinition;
			// An unknown type name gives default(T), which is null for reference types, and no
			// exception.
			definitions.TryGetValue(typeName, out driverRestrictionDefinition);
			return driverRestrictionDefinition;
		}
	}
}
