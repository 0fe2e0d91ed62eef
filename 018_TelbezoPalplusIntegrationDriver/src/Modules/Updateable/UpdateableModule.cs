/*
 * Holds an editable copy of selected module parameters and writes them back through the module
 * data manager. Init must run first: it creates the parameter collection, takes the configuration
 * service and module manager, and lets the subclass register the parameters it allows.
 * Registration copies each parameter's current value. Reads and writes go through the indexer.
 * Save sends the changes with hooks around the call and then refreshes the module, and
 * PrepareToSaveData builds an update object from the held values.
 */
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.PalPlusApi;
using ModuleDataManager = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.ModuleDataManager;
using Module = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.Module;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public abstract class UpdateableModule
    {
        protected internal Module module;
        internal PalPlusConfigurationBaseService configService;

        internal ModuleDataManager moduleManager;

        #region parameter manipulation

        /// <summary>
        /// Only names listed here can be read or written through the indexer.
        /// </summary>
        private HashSet<string> writeableParameters = new HashSet<string>();

        private ParameterCollection parameters { get; set; }

        /// <summary>
        /// Holds GetMatchingTypes results per parameter name, filled on first request.
        /// </summary>
        private Dictionary<string, List<IModule>> matchingTypes = new Dictionary<string, List<IModule>>();

        public IEnumerable<string> ParameterNames { get { return writeableParameters; } }

        public IModule Module
        {
            get
            {
                return module;
            }
        }
        #endregion
        internal UpdateableModule()
        {
        }

        internal void Init(IPalPlusConfigurationService configService, IModule module)
        {
            parameters = new ParameterCollection();

            // Both casts need the concrete service and module types; other implementations throw
            // InvalidCastException.
            this.configService = (PalPlusConfigurationBaseService)configService;
            this.moduleManager = this.configService.moduleManager;
            this.module = (Module)module;

            // This runs last because registration reads the module field and writes to the fresh
            // parameter collection.
            ValidateAndInitializeParameters();
        }

        protected abstract void ValidateAndInitializeParameters();

        protected void RegisterWritableParameter(string parameterName)
        {
          // Fails for names the module's description does not define, so a subclass cannot
          // register an unknown parameter.
          if (!module.DataObject.DescriptionContainer.HasParameter(parameterName))
            throw new System.ArgumentException(parameterName + " in not known");

          writeableParameters.Add(parameterName);

            // The module's current value seeds the copy, so a read before any write returns that
            // value.
            object parameterValue = module[parameterName];
            parameters[parameterName] = parameterValue;
        }

        /// <summary>
        /// Hook before Save in case a module needs to prepair the data
        /// </summary>
        protected virtual void BeforeSave() { }

        /// <summary>
        /// Hook after Save in case a module needs to do operatiosn after save (e.g. delete )
        /// </summary>
        protected virtual void AfterSave() { }

        public object this[string parameterName]
        {
            get
            {
                // Unregistered names read as null, and writes to them are silently ignored.
                if (!writeableParameters.Contains(parameterName)) return null;
                return parameters[parameterName];
            }
            set
            {
                if (writeableParameters.Contains(parameterName))
                {
                    if (value == null)
                    {
                        // Null removes the entry instead of storing it, so PrepareToSaveData
                        // leaves that parameter out.
                        parameters.RemoveParameter(parameterName);
                    }
                    else
                    {
                        parameters[parameterName] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all possible module types for a given parameter
        /// </summary>
        protected IEnumerable<IModule> GetMatchingTypes(string parametrName)
        {
            return GetMatchingTypes(parametrName, false);
        }
        /// <summary>
        /// Gets all possible module types for a given parameter
        /// </summary>
        protected IEnumerable<IModule> GetMatchingTypes(string parametrName, bool refresh)
        {
            List<IModule> result;

            // Passing refresh as true always reloads from the module manager and replaces the
            // cached list.
            if (refresh || !matchingTypes.TryGetValue(parametrName, out result))
            {
                result = moduleManager.GetMatchingTypes(module, parametrName).ToList();
                matchingTypes[parametrName] = result;
            }

            return result;
        }


        public void Save()
        {
            BeforeSave();

            // BeforeSave runs before the data goes out and AfterSave runs after it, both before
            // the module is refreshed.
            moduleManager.Save(this);

            AfterSave();

            //refresh the module
            moduleManager.RefreshModule(module);
        }

        protected internal IMachineObjectData PrepareToSaveData()
        {
            IMachineObjectData moduleInstance = module.DataObject.CreateUpdateObject();
            foreach (string key in parameters.ParameterNames)
            {
                ParameterCollection.ParameterValue val = parameters.GetParameterValueObject(key);
                // Values whose PalPlusValue is null are skipped, so the update object leaves them
                // unset.
                if (val.PalPlusValue != null)
                {
                    // A Uri is turned into a machine object reference from its address; any other
                    // value is set as it is.
                    if (val.PalPlusValue is System.Uri)
                        moduleInstance.SetValue(key, MachineObjectReference.FromAddress((System.Uri)val.PalPlusValue));
                    else
                        moduleInstance.SetValue(key, val.PalPlusValue);
                }
            }
            return moduleInstance;
        }
    }
}
