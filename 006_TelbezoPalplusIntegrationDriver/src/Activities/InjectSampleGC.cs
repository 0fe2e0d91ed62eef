/*
 * Gives typed access to the parameters of the "InjectSampleGC" activity: two module references,
 * seven Quantity values and three nullable integers. Every property is a thin view over the base
 * Activity's string-keyed store. Getters call TryGetValue and return null when nothing is stored,
 * setters write through the indexer, and each X_Definition property fetches the parameter
 * definition under the same key. InjectedSignalMode_Enum layers the InjectedSignalModeOptions enum
 * over the raw InjectedSignalMode integer, so both properties read and write one stored value.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    /// <summary>
    /// Dispense and inject a sample in a micro-GC system (Injector + Dispenser)
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleGC")]
    public class InjectSampleGC : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public InjectSampleGC(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal InjectSampleGC(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        /// <summary>
        /// The parameterless constructor leaves all setup to the base class's default constructor.
        /// </summary>
        public InjectSampleGC()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Matches the second argument of the DriverModelObject attribute above; the two
                // strings must stay equal.
                return "InjectSampleGC";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Passing false excludes base-class attributes, so element 0 is the attribute
                // declared on InjectSampleGC, and the as-cast yields it typed as
                // DriverModelObjectAttribute.
                return typeof(InjectSampleGC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Module reference stored under the key "Injector"; it reads as null when the store has no
        /// value for it.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference Injector
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Injector", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Injector"] = value;
            }
        }

        public IParameterDefinition Injector_Definition
        {
            get
            {
                // The explicit cast throws InvalidCastException when Definition does not implement
                // IParameterDefinitionContainer, and every other _Definition property here relies
                // on the same cast.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Injector");
            }
        }
        
        /// <summary>
        /// Signal to be checked for detecting injection
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference InjectedSignal
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                // Uses its own key, "InjectedSignal", which is separate from "InjectedSignalMode"
                // below; that key holds only the integer mode.
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("InjectedSignal", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["InjectedSignal"] = value;
            }
        }

        public IParameterDefinition InjectedSignal_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("InjectedSignal");
            }
        }
        
        /// <summary>
        /// Quantity is a reference type, which is why this getter and the Quantity getters after it
        /// can return null for an unset parameter.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationDepth
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PenetrationDepth", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["PenetrationDepth"] = value;
            }
        }

        public IParameterDefinition PenetrationDepth_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PenetrationDepth");
            }
        }
        
        /// <summary>
        /// PenetrationSpeed is independent of PenetrationDepth in this class, so setting one leaves
        /// the other untouched.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity PenetrationSpeed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("PenetrationSpeed", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["PenetrationSpeed"] = value;
            }
        }

        public IParameterDefinition PenetrationSpeed_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PenetrationSpeed");
            }
        }
        
        /// <summary>
        /// Setters store the Quantity as given; this class applies no range or unit check.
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
        /// FlowRate is read under its own key, so a set Volume says nothing about whether FlowRate
        /// has a value.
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
        /// Follows the same pattern as PreDelay: a null return means the key is unset, not that the
        /// delay is zero.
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
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("PostDelay");
            }
        }
        
        /// <summary>
        /// Distinct from the WaitTimer integer below; this property stores a Quantity under
        /// "WaitTime".
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity WaitTime
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("WaitTime", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["WaitTime"] = value;
            }
        }

        public IParameterDefinition WaitTime_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WaitTime");
            }
        }
        
        /// <summary>
        /// TimerTolerance is stored like the other Quantities, under its own key, and this class
        /// links it neither to WaitTime nor to Timer.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TimerTolerance
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("TimerTolerance", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["TimerTolerance"] = value;
            }
        }

        public IParameterDefinition TimerTolerance_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("TimerTolerance");
            }
        }
        
        /// <summary>
        /// The numeric values are set explicitly because InjectedSignalMode stores the integer, not
        /// the name; renumbering a member would change what an already stored value means.
        /// </summary>
        public enum InjectedSignalModeOptions
        {
            PreInject = 0,
            PlungerUp = 1,
            PlungerDown = 2,
        }

        public InjectSampleGC.InjectedSignalModeOptions InjectedSignalMode_Enum
        {
            get
            {
                // Formats the stored int? as text and parses it back as an enum, so a stored 2
                // becomes "2" and then PlungerDown. Enum.Parse accepts any numeric string, so a
                // stored 7 yields (InjectedSignalModeOptions)7 rather than an error. An unset
                // InjectedSignalMode gives Enum.Parse no number to read, and the call throws.
                return ((InjectSampleGC.InjectedSignalModeOptions)(System.Enum.Parse(typeof(InjectSampleGC.InjectedSignalModeOptions), System.Convert.ToString(this.InjectedSignalMode))));
            }
            set
            {
                // Stores the enum's underlying number, so PlungerUp is written as 1 under
                // "InjectedSignalMode".
                this.InjectedSignalMode = ((int)(value));
            }
        }

        /// <summary>
        /// Declared as int? so that an absent "InjectedSignalMode" reads as null; the stored value
        /// itself is fetched as System.Int32.
        /// </summary>
        public int? InjectedSignalMode
        {
            get
            {
                System.Int32 value;
                if (this.TryGetValue<System.Int32>("InjectedSignalMode", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Writes the raw integer, which may be null or outside the enum's range of 0 to 2;
                // the enum view above reads whatever is stored here.
                this["InjectedSignalMode"] = value;
            }
        }

        /// <summary>
        /// Serves both InjectedSignalMode and InjectedSignalMode_Enum, since both map to the one
        /// key.
        /// </summary>
        public IParameterDefinition InjectedSignalMode_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("InjectedSignalMode");
            }
        }
        
        /// <summary>
        /// If set Timer set to 0, timing will continue unaffected. If not set, the timer will be reset at the end of wait time.
        /// </summary>
        public int? Timer
        {
            get
            {
                System.Int32 value;
                // Read as System.Int32 and widened to int?, so null means the key holds no value,
                // which is distinct from a stored 0.
                if (this.TryGetValue<System.Int32>("Timer", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Timer"] = value;
            }
        }

        public IParameterDefinition Timer_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Timer");
            }
        }
        
        /// <summary>
        /// Local timer will be reset at the same time as the module timer.
        /// </summary>
        public int? WaitTimer
        {
            get
            {
                System.Int32 value;
                // As with Timer, null here means unset rather than zero.
                if (this.TryGetValue<System.Int32>("WaitTimer", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["WaitTimer"] = value;
            }
        }

        public IParameterDefinition WaitTimer_Definition
        {
            get
            {
                // Looks up the definition by "WaitTimer", the same key the getter and setter use.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("WaitTimer");
            }
        }

    }
}
