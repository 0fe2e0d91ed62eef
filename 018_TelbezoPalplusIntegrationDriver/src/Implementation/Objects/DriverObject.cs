/*
 * Abstract base for objects the driver exposes, each with a fresh ObjectId and its own parameter
 * collection whose Parent is the object itself. Identity, hashing and equality depend on ObjectId
 * alone. The indexer, GetValue and TryGetValue go through the Parameters property, which
 * subclasses may override, and assigning null through the indexer removes the parameter.
 * Definition asks the subclass for its parameter definition container on first use and caches it,
 * and GetOptionsEnumerationName uses it to turn a stored option value back into the option's name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    abstract public class DriverObject : IDriverObject
    {
        private IParameterDefinitionContainer parameterDefinitions;

        protected abstract IParameterDefinitionContainer ProvideDefinitionContainer();

        protected ParameterCollection parameters;

        internal DriverObject() {
            ObjectId = Guid.NewGuid();
            parameters = new ParameterCollection();
            parameters.Parent = this;
        }

        internal PalPlusDriver Driver { get; set; }
        internal DefinitionsManager DefinitionsManager { get; set; }

        #region public members 
        /// <summary>
        ///  This is  the displayname in Casse
        /// </summary>
        public string Name { get; internal set; }

        public Guid ObjectId {get;  protected internal set;}

        public string Description { get; set; }
        

        public string TypeName { get; internal set; }

        public object this[string parameterName]
        {
            get { return Parameters[parameterName]; }
            set
            {
                // Null is never stored: setting a parameter to null removes it.
                if (value == null)
                {
                    Parameters.RemoveParameter(parameterName);
                    return;
                }
                Parameters[parameterName] = value;
            }
        }

        public T GetValue<T>(string parameterName)
        {
            return Parameters.GetValue<T>(parameterName);
        }

        public bool TryGetValue<T>(string parameterName, out T resultValue)
        {
            return Parameters.TryGetValue<T>(parameterName, out resultValue);
        }

        /// <summary>
        /// Used to access  the parameters  of the <see cref="IDriverObject"/>
        /// </summary>
        public virtual IParameterCollection Parameters       {
            get { return this.parameters; }
        }

        protected internal virtual void SetParameters(ParameterCollection theParameters)
        {
            // Hands the values to the existing collection instead of replacing it, so the
            // collection object stays the same.
            parameters.SetValues(theParameters);
        }

        #endregion

        #region system members

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }

        public override bool Equals(object other)
        {
            var otherDriverObject = other as DriverObject;
            if (otherDriverObject == null) return false;

            // Only ObjectId counts, so two objects of different types with the same id are equal.
            return otherDriverObject.ObjectId.Equals(ObjectId);
        }

        #endregion system Members


        public IParameterDefinitionContainer Definition
        {
            get
            {
                // A null result is not cached, so the provider is asked again on the next call.
                if (parameterDefinitions == null)
                {
                    parameterDefinitions = ProvideDefinitionContainer();
                }
                return parameterDefinitions;
            }
        }

        public object GetOptionsEnumerationName(string parameterName)
        {
            var param = Definition.GetParameterDefinition(parameterName);
            if (!param.IsOptionsEnumeration)
                throw new ArgumentException(parameterName + " is not an OptionsEnumeration");

            var value = Parameters[parameterName];
            if (value == null)
                return null;

            // Matching uses Equals on the option value, so the types must agree: a stored boxed
            // int 2 does not match an option value of long 2, and the method then returns null.
            var item = param.ParameterOptions.FirstOrDefault(o => o.Value.Equals(value));

            if (item == null)
                return null;

            return item.Name;
        }



    }
}
