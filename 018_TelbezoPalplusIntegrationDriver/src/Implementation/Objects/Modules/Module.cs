/*
 * Base for driver modules that wrap a PalPlus machine object. It keeps the underlying data object,
 * an Address used for identity, and the ModuleManager that answers tree queries. Child lookups go
 * through the manager's GetChildReferencesInternal or GetChildModulesInternal with the Client
 * filter, optionally narrowed by a predicate on the child reference. Equality and hashing use
 * Address alone, and the explicit IModuleReference members mark a module as a direct object
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System.Diagnostics.Contracts;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    /// <summary>
    /// Representing a target module for accessing Modules & there Parameters.  
    /// Contains the basic drivers methods for : 
    ///   * calling the PalPlus System (GetParameter/SetParameter methods)
    ///   * for the tree structure within PalPlus (Parent/Child methods)
    ///   * Basic Parameters every Module should have.  
    /// </summary>
    public abstract class Module : DriverObject, IEquatable<IModule>, IModule, IModuleReference
    {        
        protected internal IMachineObjectData DataObject
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        internal Module()
        {
        }        
                
        /// <see cref="IModule.Address"/>
        public Uri Address { get; set; }                       

        /// <summary>
        /// Initializes a new instance of a <see cref="Module"/> with the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters to apply.</param>
        internal Module(ParameterCollection parameters)
        {
            // Applies the given values to the parameter collection held by the base class instead
            // of assigning a new collection.
            this.parameters.SetValues(parameters);
        }    
                      
        #region ModulProperties        
                
        /// <see cref="IModule.ModuleTypeName"/>
        public string ModuleTypeName
        {
            get
            { 
                return TypeName;
            }
        }
        #endregion

                
        /// <see cref="IModule.GetParameters"/>
        public ParameterCollection GetParameters()
        {
            // Reading Parameters triggers the lazy load on a DynamicModule; the cast requires the
            // result to be a ParameterCollection.
            return new ParameterCollection((ParameterCollection)Parameters);
        }

        #region ModuleTreeStruktur                
                         
        /// <see cref="IModule.Children"/>
        public IEnumerable<IModuleReference> Children
        {
            get
            {
                // A null predicate returns all client children; ModuleManager must be set before
                // any child query.
                return this.ModuleManager.GetChildReferencesInternal(this, ModuleFilter.Client, null);
            }
        }
        
        /// <see cref="IModule.GetChildren"/>
        public IEnumerable<IModuleReference> GetChildren(Predicate<IModuleReference> predicateFilter)
        {
            return ModuleManager.GetChildReferencesInternal(this, ModuleFilter.Client, predicateFilter);
        }

        /// <see cref="IModule.GetChildByName"/>
        public IModuleReference GetChildByName(string moduleName)
        {
            // Case-sensitive, culture-invariant name match; returns the first match, or null when
            // no child has the name.
            return GetChildren(m => m.Name.Equals(moduleName, StringComparison.InvariantCulture)).FirstOrDefault();
        }
        
        /// <see cref="IModule.GetChildrenByType"/>
        public IEnumerable<IModuleReference> GetChildrenByType(string moduleType)
        {
            return GetChildren(m => m.ModuleTypeName.Equals(moduleType, System.StringComparison.InvariantCulture));
        }
        #endregion
        
        public IEnumerable<IModule> GetChildObjects(Predicate<IModuleReference> predicateFilter)
        {
            return ModuleManager.GetChildModulesInternal(this, true, ModuleFilter.Client, predicateFilter);
        }
        
        /// <see cref="IModule.GetChildObjects{IModule}"/>
        public IEnumerable<T> GetChildObjects<T>() where T : IModule
        {
            // Looks up DriverModelObjectAttribute on T, inherited ones included, and yields each
            // client child whose ModuleTypeName equals the attribute's Name, cast to T. A T
            // without the attribute yields nothing. Because this is an iterator, nothing is
            // queried until the result is enumerated, and a child with that type name that is not
            // a T throws InvalidCastException at that point.
            var att = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if(att.Length > 0)
            {
                var attribute = att[0] as DriverModelObjectAttribute;
                if(attribute != null)
                {
                    foreach(IModule m in GetChildObjects(m => m.ModuleTypeName.Equals(attribute.Name, System.StringComparison.InvariantCulture)))
                    {
                        yield return (T)m;
                    }
                }
            }
        }

        /// <summary>
        /// Finds this module's client definition among the modules held by DefinitionsManager.
        /// </summary>
        protected override IParameterDefinitionContainer ProvideDefinitionContainer()
        {
            return DefinitionsManager.Modules.GetClientDefinition(this);
        }
        
        #region Arithmetic operators

        /// <see cref="T:System.IEquatable"/>
        public bool Equals(IModule other)
        {
            // Two modules are equal when their Addresses are equal; a null other is never equal.
            if (other == null)
            {
                return false;
            }
            return other.Address.Equals(this.Address);
        }

        /// <see cref="Object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            // Only Module instances can compare equal here; other IModule implementations are
            // rejected even when they have the same Address.
            if (!(obj is Module))
            {
                return false;
            }
            return Equals((IModule)(Module)obj);
        }       

        /// <see cref="Object.GetHashCode"/>
        public override int GetHashCode()
        {
            // All modules without an Address hash to 0, consistent with Address-based equality.
            return this.Address == null ? 0 : this.Address.GetHashCode();
        }

        #endregion

        #region ObjectOverrides

        /// <see cref="Object.ToString"/>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[Module: ");
            
            // Parameters	
            sb.Append("objectId=" + this.ObjectId);
            sb.Append(", name=" + this.Name);
            sb.Append(", moduleTypeName=" + this.ModuleTypeName);

            sb.Append("]");
            return sb.ToString();
        }

        #endregion
          
                      
        public static string ToModuleClassName(string descriptionName)
        {
            return Implementation.Objects.Definitions.DefinitionsManager.ToModuleClassName(descriptionName, false);
        }
        
        /// <summary>
        /// Returns null for any IModule that is not a Module.
        /// </summary>
        internal static IMachineObjectData GetDataObject(IModule aModule)
        {
            var module = aModule as Module;
            if(module == null)
            {
                return null;
            }
            return module.DataObject;
        }
        
         /// <summary>
         /// A ModuleReference gives its stored ReferenceObject. Otherwise the reference is cast to
         /// IModule and its data object supplies GetReference. The result is null when there is no
         /// Module data object, and the cast throws for references that are neither.
         /// </summary>
         internal static MachineObjectReference GetMachineObjectReference(IModuleReference aModule)
        {
            var reference = aModule as ModuleReference;
            if(reference != null)
            {
                return reference.ReferenceObject;
            }
            var dataObj = Module.GetDataObject((IModule)aModule);
            if(dataObj!=null)
            {
                return dataObj.GetReference();
            }
            
            return null;
        }

        #region IModuleReference interface
        
        /// <summary>
        /// A module refers to itself as a concrete object, so of these four flags only
        /// IsObjectReference is true.
        /// </summary>
        bool IModuleReference.IsCapabilityReference
        {
            get
            {
                return false;
            }
        }
        bool IModuleReference.IsDescriptionReference
        {
            get
            {
                return false;
            }
        }
        bool IModuleReference.IsObjectReference
        {
            get
            {
                return true;
            }
        }
        bool IModuleReference.IsUniqueReference
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Children, GetChildren and GetChildObjects dereference this; DynamicModule skips its lazy
        /// load while it is null.
        /// </summary>
        internal ModuleDataManager ModuleManager 
        { 
            get; 
            set;
        }
      
        #endregion
    }
}
