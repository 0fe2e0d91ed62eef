/*
 * Provides a typed view over the "InjectSampleLC" activity's parameters: a Target module
 * reference, two injected-signal module references, and four Quantity values (Volume, FlowRate,
 * PreDelay and PostDelay). Each getter reads the base Activity's keyed store with TryGetValue and
 * returns null when nothing is stored. Each setter writes through the indexer. Each X_Definition
 * property resolves the parameter definition under the same key string, so a key must be renamed
 * in all three places at once.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleLC")]
    public class InjectSampleLC : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public InjectSampleLC(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal InjectSampleLC(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        /// <summary>
        /// The parameterless constructor relies on the base class's default constructor for all
        /// setup.
        /// </summary>
        public InjectSampleLC()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Equal to the name given in the DriverModelObject attribute; keep the two in
                // step.
                return "InjectSampleLC";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // With inherit set to false only attributes declared on InjectSampleLC are
                // returned, so element 0 is the one above the class.
                return typeof(InjectSampleLC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Reference stored under "Target"; it reads as null when no value is stored there.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference Target
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Target", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Target"] = value;
            }
        }

        public IParameterDefinition Target_Definition
        {
            get
            {
                // The cast throws InvalidCastException if Definition is not an
                // IParameterDefinitionContainer.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Target");
            }
        }
        
        /// <summary>
        /// InjectedSignal1 and InjectedSignal2 use separate keys, so either can be set or left null
        /// without affecting the other.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference InjectedSignal1
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                // TryGetValue fills value only when it succeeds; on failure the getter ignores it
                // and returns null.
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("InjectedSignal1", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["InjectedSignal1"] = value;
            }
        }

        public IParameterDefinition InjectedSignal1_Definition
        {
            get
            {
                // Looks up "InjectedSignal1"; changing this key string without changing the getter
                // and setter would pair the property with a different definition.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("InjectedSignal1");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IModuleReference InjectedSignal2
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("InjectedSignal2", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["InjectedSignal2"] = value;
            }
        }

        public IParameterDefinition InjectedSignal2_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("InjectedSignal2");
            }
        }
        
        /// <summary>
        /// Quantity is a reference type, so unset values come back as null from this getter and the
        /// three getters after it.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Volume
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Volume", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Stored as given; this class applies no range or unit check to the Quantity.
                this["Volume"] = value;
            }
        }

        public IParameterDefinition Volume_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Volume");
            }
        }
        
        /// <summary>
        /// FlowRate has its own key, so a set Volume does not imply that FlowRate is set.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity FlowRate
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("FlowRate", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["FlowRate"] = value;
            }
        }

        public IParameterDefinition FlowRate_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("FlowRate");
            }
        }
        
        /// <summary>
        /// A null PreDelay means no value is stored, which is not the same as a zero Quantity.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PreDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PreDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["PreDelay"] = value;
            }
        }

        public IParameterDefinition PreDelay_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PreDelay");
            }
        }
        
        /// <summary>
        /// Read and written under its own key, independently of PreDelay.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PostDelay
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PostDelay", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["PostDelay"] = value;
            }
        }

        public IParameterDefinition PostDelay_Definition
        {
            get
            {
                // Resolves the definition by "PostDelay", the key used by the getter and setter
                // above.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PostDelay");
            }
        }
    }
}
