using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Parameters;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Module representing an equipment within a smart driver. 
    /// </summary>
    public class Module : DriverObject, IEquatable<IModule>, IModule, IModuleReference
    {
        /// <summary>
        /// The underlying PAL+ machine structure object
        /// </summary>
        protected internal IMachineObjectData DataObject { get; set; }

        /// <summary>
        /// The driver object manager
        /// </summary>
        internal ModuleDataManager ModuleManager { get; set; }

        /// <summary>
        /// The module address in the driver
        /// </summary>
        public Uri Address { get; set; }

        internal Module()
        {
        }

        internal Module(ParameterCollection parameters)
        {
            // Copies the given values into the collection this instance already holds instead of
            // replacing it, so the collection object itself is never swapped.
            this.parameters.SetValues(parameters);
        }

        /// <summary>Gets the model type.</summary>
        /// <value>The model type.</value>
        public string ModuleTypeName
        {
            get { return TypeName; }
        }

        /// <summary>
        /// Gets the list of parameters and their values within this module.
        /// </summary>
        /// <returns>The list of parameters and their values within this module</returns>
        public ParameterCollection GetParameters()
        {
            // Returns a new collection built from the current parameters, so callers can change
            // the result without touching this module's own collection.
            return new ParameterCollection(parameters);
        }

        /// <summary>
        /// Gets all the children of this module.
        /// </summary>
        public IEnumerable<IModuleReference> Children
        {
            get
            {
                // A null predicate asks the manager for every client child; only references are
                // returned and no child module is loaded.
                return ModuleManager.GetChildReferencesInternal(this, ModuleFilter.Client, null);

            }
        }

        /// <summary>
        /// Gets all the children that match a specific criteria.
        /// </summary>
        /// <param name="predicateFilter"> The predicate filter.</param>
        public IEnumerable<IModuleReference> GetChildren(Predicate<IModuleReference> predicateFilter)
        {
            return ModuleManager.GetChildReferencesInternal(this, ModuleFilter.Client, predicateFilter);
        }

        /// <summary>
        /// Retrieves the first child with the specific name.
        /// </summary>
        /// <param name="moduleName">Name of module to filter with.</param>
        public IModuleReference GetChildByName(string moduleName)
        {
            // The name match is case-sensitive and culture-invariant; when several children share
            // a name the first in manager order wins, and null is returned when none matches.
            return GetChildren(m => m.Name.Equals(moduleName, StringComparison.InvariantCulture)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the children by type.
        /// This method does not instantiate objects, so it is equivalent to <see cref="GetChildren(Predicate&lt;IModuleReference&gt;)"/> with a predicate to filter modules on their <i>TypeName</i>
        /// </summary>
        /// <param name="moduleType">Type of the module, equivalent to what is returned by <i>module.TypeName</i></param>
        public IEnumerable<IModuleReference> GetChildrenByType(string moduleType)
        {
            return GetChildren(m => m.ModuleTypeName.Equals(moduleType, StringComparison.InvariantCulture));
        }

        /// <summary>
        /// Gets the children module objects matching a condition.
        /// This loads a module with all its children modules recursively to return the matching list.
        /// </summary>
        public IEnumerable<IModule> GetChilderenObjects(Predicate<IModuleReference> predicateFilter)
        {
            // Passing true loads each child with its whole subtree before filtering, so this can
            // be costly on deep trees compared with GetChildren.
            return ModuleManager.GetChildModulesInternal(this, true, ModuleFilter.Client, predicateFilter);
        }

        /// <summary>
        /// Gets the children module objects matching a type.
        /// This loads a module with all its children modules recursively to return the matching list.
        /// </summary>
        public IEnumerable<T> GetChildrenObjectsByType<T>()
            where T : IModule
        {
            // The model name comes from the DriverModelObjectAttribute on T; a type without that
            // attribute yields an empty sequence instead of throwing.
            object[] customAttributes = typeof (T).GetCustomAttributes(typeof (DriverModelObjectAttribute), true);
            if (customAttributes.Length > 0)
            {
                var attribute = customAttributes[0] as DriverModelObjectAttribute;
                // Runs lazily: nothing is loaded until the caller enumerates, and each enumeration
                // queries the manager again.
                foreach (IModule child in GetChilderenObjects(m => m.ModuleTypeName.Equals(attribute.Name, StringComparison.InvariantCulture)))
                {
                    // A child whose type name matches but whose class is not T throws
                    // InvalidCastException here, during enumeration.
                    yield return (T) child;
                }
            }
        }

        /// <summary>Determines whether the specified 
        /// <see cref="Module"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Module"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="Module"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IModule other)
        {
            if (other == null)
            {
                return false;
            }

            // Identity is the address only, so two instances with the same address are equal even
            // when their names or parameters differ.
            return other.Address.Equals(Address);
        }

        /// <summary>Determines whether the specified <see cref="System.Object"/> is equal to this instance.</summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only Module instances (including subclasses) can be equal through this overload,
            // even though Equals(IModule) accepts any IModule.
            if (!(obj is Module))
            {
                return false;
            }
            return Equals((IModule) (Module) obj);
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Hashes on ObjectId while equality compares Address, so hash-based collections rely
            // on modules with equal addresses also sharing an ObjectId.
            return ObjectId.GetHashCode();
        }

        /// <summary>Returns a <see cref="System.String"/> that represents this instance.</summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[Module: ");
            sb.Append("objectId=" + ObjectId);
            sb.Append(", name=" + Name);
            sb.Append(", moduleTypeName=" + ModuleTypeName);
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>Provides the definition container for this object.</summary>
        /// <returns>The definition container for this object.</returns>
        protected override IParameterDefinitionContainer ProvideDefinitionContainer()
        {
            // Definitions are looked up from the client-side module definitions for this instance.
            return DefinitionsManager.Modules.GetClientDefinition(this);
        }
    }
}
