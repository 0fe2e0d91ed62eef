using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	/// <summary>
	/// Reprensetation of the direct execuction PalPlus API definitions
	/// </summary>
	internal class DefinitionsManager
	{
		/// <summary>
		/// The machine data service
		/// </summary>
		private readonly IMachineDataService machineDataService;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionsManager" /> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		internal DefinitionsManager(IMachineDataService machineDataService)
			: this(machineDataService, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DefinitionsManager" /> class.
		/// </summary>
		/// <param name="machineDataService">The machine data service.</param>
		/// <param name="applyVisabilityFilter">if set to <c>true</c> [apply visability filter].</param>
		internal DefinitionsManager(IMachineDataService machineDataService, bool applyVisabilityFilter)
		{
			this.machineDataService = machineDataService;

			// Capabilities are created first because the module and activity managers take it in
			// their constructors.
			Capabilities = new DefinitionCapabilityManager(machineDataService);
			Modules = new DefinitionModuleManager(machineDataService, Capabilities, applyVisabilityFilter);

			Activities = new DefinitionActivityManager(machineDataService, Capabilities, applyVisabilityFilter);
			// The results manager never uses the visibility filter, whatever applyVisabilityFilter
			// says.
			ActivityResults = new DefinitionActivityResultsManager(machineDataService, Capabilities);
		}

		/// <summary>
		/// Gets the capabilities.
		/// </summary>
		/// <value>The capabilities.</value>
		internal DefinitionCapabilityManager Capabilities { get; private set; }

		/// <summary>
		/// Gets the modules.
		/// </summary>
		/// <value>The modules.</value>
		internal DefinitionModuleManager Modules { get; private set; }

		/// <summary>
		/// Gets the activity definition manager.
		/// </summary>
		/// <value>The activities.</value>
		internal DefinitionActivityManager Activities { get; private set; }

		/// <summary>
		/// Gets the activity results definition manager.
		/// </summary>
		/// <value>The activity results.</value>
		internal DefinitionActivityResultsManager ActivityResults { get; private set; }

		/// <summary>
		/// Creates the objects base from the scheduler.
		/// </summary>
		internal void LoadDefinitions()
		{
			// Capabilities must load first, because the other managers look up capability
			// definitions through this instance.
			Capabilities.InitializeDefinitions();
			Modules.InitializeDefinitions();
			Activities.InitializeDefinitions();
			ActivityResults.InitializeDefinitions();
		}

		/// <summary>
		/// To the type name.
		/// </summary>
		/// <param name="descriptionName">Name of the description.</param>
		/// <returns>System.String.</returns>
		internal static string ToModuleTypeName(string descriptionName)
		{
			// Only a trailing "Description" is removed, e.g. "GCDescription" becomes "GC"; other
			// names are returned unchanged. A null name throws.
			string typeName = descriptionName.EndsWith("Description") ?
				descriptionName.Remove(descriptionName.Length - "Description".Length) : descriptionName;
			return typeName;
		}

		/// <summary>
		/// To the module class name.
		/// </summary>
		/// <param name="objectDescription">The object description.</param>
		/// <param name="fullName">if set to <c>true</c> [full name].</param>
		/// <returns>System.String.</returns>
		internal static string ToModuleClassName(IMachineObjectData objectDescription, bool fullName)
		{
			return ToModuleClassName(objectDescription.DescriptionName, fullName);
		}

		/// <summary>
		/// To the module class name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fullName">if set to <c>true</c> [full name].</param>
		/// <returns>System.String.</returns>
		internal static string ToModuleClassName(string name, bool fullName)
		{
			string className = DefinitionsManager.ToModuleTypeName(name);
			// The check is on the name with its suffix removed and is case sensitive, so
			// "GCDescription" and "GC" both map to GasChromatograph, but "gc" does not.
			if (className.Equals("GC"))
			{
				className = "GasChromatograph";
			}
			if (fullName)
			{
				return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ModuleNamespace, className);
			}
			return className;
		}

		/// <summary>
		/// To the activity class name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="fullName">if set to <c>true</c> [full name].</param>
		/// <returns>System.String.</returns>
		internal static string ToActivityClassName(string name, bool fullName)
		{
			string className = DefinitionsManager.ToModuleTypeName(name);
			if (fullName)
			{
				return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ActivityNamespace, className);
			}
			return className;
		}
	}
}
