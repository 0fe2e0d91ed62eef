/*
 * Base for driver objects. Each gets a fresh Guid identity, a parameter collection whose parent is
 * the object itself, and a lazily fetched parameter definition container supplied by the subclass
 * through ProvideDefinitionContainer. The indexer and typed getters all forward to that
 * collection, and Equals and GetHashCode use ObjectId only.
 */
using System;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    public abstract class DriverObject: IDriverObject
    {
        protected abstract IParameterDefinitionContainer ProvideDefinitionContainer();

        private IParameterDefinitionContainer parameterDefinitions;
        protected readonly ParameterCollection parameters = new ParameterCollection();
        #region internal
        internal DriverObject()
        {
            this.ObjectId = Guid.NewGuid();
            this.parameters.Parent = this;
        }

        internal PalPlusDriver Driver { get; set; }

        internal DefinitionsManager DefinitionsManager { get; set; }
        #endregion internal
        #region public
        public string Name { get; internal set; }

        public Guid ObjectId { get; protected internal set; }

        public string Description { get; set; }

        public string TypeName { get; internal set; }

        public object this[string parameterName]
        {
            get
            {
                return this.Parameters[parameterName];
            }
            set
            {
                // Assigning null removes the parameter rather than storing a null value.
                if (value == null)
                    this.Parameters.RemoveParameter(parameterName);
                else
                    this.Parameters[parameterName] = value;

            }
        }

        public T GetValue<T>(string parameterName)
        {
            return this.Parameters.GetValue<T>(parameterName);
        }

        public bool TryGetValue<T>(string parameterName, out T resultValue)
        {
            return this.Parameters.TryGetValue<T>(parameterName, out resultValue);
        }
        
        public virtual IParameterCollection Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        /// <summary>
        /// Values are copied into the existing readonly collection instead of replacing it, so its
        /// Parent link and any reference to Parameters stay valid.
        /// </summary>
        protected internal virtual void SetParameters(ParameterCollection parameters)
        {
            this.parameters.SetValues(parameters);
        }

        public override int GetHashCode()
        {
            return this.ObjectId.GetHashCode();
        }

        public override bool Equals(object other)
        {
            DriverObject driverObject = other as DriverObject;
            if (driverObject == null)
                return false;
            return driverObject.ObjectId.Equals(this.ObjectId);
        }
        [Obsolete("Use Definition property instead")]
        public IParameterDefinitionContainer ParameterDefinitions
        {
            get
            {
                return this.Definition;
            }
        }

        public IParameterDefinitionContainer Definition
        {
            get
            {
                // The subclass is asked only on first access. A null result is not cached, so it
                // would be asked again on the next access.
                if (this.parameterDefinitions == null)
                    this.parameterDefinitions = this.ProvideDefinitionContainer();
                return this.parameterDefinitions;
            }
        }

        public bool ApplyDefinedDefaultValueAsValue(string parameterName)
        {
            var definition=this.Definition[parameterName];
            if (!definition.HasDefault)
                return false;
            // This writes through the indexer, so a null default removes the parameter instead of
            // setting it.
            this[parameterName] = definition.DefaultValue;
            return true;
        }

        #endregion public
    }
}
