/*
 * Typed wrapper for the "SetVortexMixer" activity with three parameters: a Speed Quantity, a
 * VortexMixer module reference and a State flag. Each getter reads the base Activity's
 * string-keyed store with TryGetValue and returns null when nothing is stored, and each setter
 * writes through the indexer. Each X_Definition property resolves the parameter definition under
 * the same key, so the three literals for a parameter must stay identical.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    /// <summary>
    /// Sets the speed of a vortex mixer
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetVortexMixer")]
    public class SetVortexMixer : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public SetVortexMixer(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal SetVortexMixer(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        public SetVortexMixer()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Kept equal to the name in the DriverModelObject attribute above.
                return "SetVortexMixer";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Passing false excludes inherited attributes, so index 0 is the attribute on
                // SetVortexMixer, cast with as.
                return typeof(SetVortexMixer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Quantity is a reference type, so an unset Speed reads as null; this class makes no range
        /// check.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("Speed", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Speed"] = value;
            }
        }

        public IParameterDefinition Speed_Definition
        {
            get
            {
                // The cast throws InvalidCastException if Definition does not implement
                // IParameterDefinitionContainer.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Speed");
            }
        }
        
        public Telbezo.Palplus.Integration.Driver.IModuleReference VortexMixer
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("VortexMixer", out value))
                {
                    return value;
                }
                // Returned when nothing is stored under "VortexMixer", so callers must handle
                // null.
                return null;
            }
            set
            {
                this["VortexMixer"] = value;
            }
        }

        public IParameterDefinition VortexMixer_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("VortexMixer");
            }
        }
        
        /// <summary>
        /// True = vortex mixed is on, false = vortex mixer is off.
        /// </summary>
        public bool? State
        {
            get
            {
                System.Boolean value;
                // Fetched as System.Boolean and widened to bool?, so null means unset rather than
                // off.
                if (this.TryGetValue<System.Boolean>("State", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Assigning null passes null to the indexer rather than false.
                this["State"] = value;
            }
        }

        public IParameterDefinition State_Definition
        {
            get
            {
                // Looks up the definition by "State", the same key the getter and setter use.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("State");
            }
        }

    }
}
