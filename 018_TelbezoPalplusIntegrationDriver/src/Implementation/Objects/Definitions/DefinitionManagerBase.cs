/*
 * Abstract store of definitions keyed by name, filled from the machine data service by subclasses.
 * The map is null until InitializeDefinitions runs, which IsInitialized reports; enumerating or
 * looking up before that throws NullReferenceException. Lookups take a type name and return
 * default, which is null for reference types, when the name is missing.
 */
using System.Collections;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    abstract class DefinitionManagerBase<TDefinition> : IEnumerable<TDefinition>
        where TDefinition : IParameterDefinitionContainer

    {
        protected readonly IMachineDataService machineDataService;

        /// <summary>
        /// Keyed by definition name; subclasses fill it during initialization.
        /// </summary>
        protected Dictionary<string, TDefinition> definitions;

        internal DefinitionManagerBase(IMachineDataService machineDataService)
        {
            this.machineDataService = machineDataService;
        }

        protected internal virtual void InitializeDefinitions()
        {
            // Calling this again discards every definition built before.
            definitions = new Dictionary<string, TDefinition>();
        }

        public bool IsInitialized
        {
            get { return definitions != null; }
        }


        internal  IEnumerable<TDefinition> Definitions
        {
            get
            {
                return definitions.Values;
            }
        }


        #region IEnumerable<TDefinition> Members

        public virtual  IEnumerator<TDefinition> GetEnumerator()
        {
            return definitions.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion


        #region custom members

        protected internal IParameterDefinitionContainer GetDefinition(DriverObject driverObject)
        {
            // Uses the object's TypeName as the key, which for activities is the description name.
            return GetDefinition(driverObject.TypeName);
        }

        protected internal TDefinition  GetDefinition(string typeName)
        {
            TDefinition definition;
            definition = default(TDefinition);
            // A missing name leaves the default value; a null name makes TryGetValue throw
            // ArgumentNullException.
            definitions.TryGetValue(typeName, out definition);
            return definition;
        }


        #endregion custom members

    }


}
