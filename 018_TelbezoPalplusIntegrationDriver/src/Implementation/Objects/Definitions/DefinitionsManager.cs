/*
 * Creates the four definition managers for capabilities, modules, activities and activity results
 * over one machine data service, and loads them in a fixed order. The capability manager is handed
 * to three of the others and is initialized first, so its definitions already exist when they
 * initialize. The static helpers turn description names into type and class names by stripping a
 * trailing "Description". They can also add the module or activity namespace in front.
 */
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionsManager
    {
        private readonly IMachineDataService machineDataService;

        /// <summary>
        /// Defaults to applying the visibility filter in the module and activity managers.
        /// </summary>
        internal DefinitionsManager(IMachineDataService machineDataService)
            :this(machineDataService, true)
        {
        }

        internal DefinitionsManager(IMachineDataService machineDataService, bool applyVisabilityFilter)
        {
            this.machineDataService = machineDataService;
            Capabilities = new DefinitionCapabilityManager(machineDataService);
            Modules = new DefinitionModuleManager(machineDataService, Capabilities, applyVisabilityFilter);
            Activities = new DefinitionActivityManager(machineDataService, Capabilities, applyVisabilityFilter);
            ActivityResults = new DefinitionActivityResultsManager(machineDataService, Capabilities);
        }

        internal DefinitionCapabilityManager Capabilities { get; private set; }
        internal DefinitionModuleManager Modules { get; private set; }
        internal DefinitionActivityManager Activities { get; private set; }
        internal DefinitionActivityResultsManager ActivityResults { get; private set; }

        internal void LoadDefinitions()
        {
            this.Capabilities.InitializeDefinitions();
            this.Modules.InitializeDefinitions();
            this.Activities.InitializeDefinitions();
            this.ActivityResults.InitializeDefinitions();
        }

        /// <summary>
        /// True only when all four managers report initialized.
        /// </summary>
        public bool IsInitialized { get { return this.Capabilities.IsInitialized && this.Modules.IsInitialized && this.Activities.IsInitialized && this.ActivityResults.IsInitialized; } }

        /// <summary>
        /// Removes the 11-character "Description" suffix. For example, "ArmDescription" becomes
        /// "Arm", and a name without the suffix is returned unchanged.
        /// </summary>
        internal static string ToModuleTypeName(string descriptionName)
        {
            return descriptionName.EndsWith("Description") ? descriptionName.Remove(descriptionName.Length - 11) : descriptionName;
        }

        internal static string ToModuleClassName(IMachineObjectData objectDescription, bool fullName)
        {
            return ToModuleClassName(objectDescription.DescriptionName, fullName);
        }

        internal static string ToModuleClassName(string name, bool fullName)
        {
            string test = ToModuleTypeName(name);
            // The special case is checked after the suffix is stripped, so "GCDescription" becomes
            // "GasChromatograph".
            if (test.Equals("GC"))
                test = "GasChromatograph";
            if (fullName)
            {
                return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ModuleNamespace, test);
            }
            return test;
        }

        /// <summary>
        /// Same stripping as module names but without the "GC" rename, and prefixed with the
        /// activity namespace when fullName is set.
        /// </summary>
        internal static string ToActivityClassName(string name, bool fullName)
        {
            string test = ToModuleTypeName(name);
            if (fullName)
            {
                return string.Format("{0}.{1}", DriverObjectsCreationNamespaces.ActivityNamespace, test);
            }
            return test;
        }
    }
}
