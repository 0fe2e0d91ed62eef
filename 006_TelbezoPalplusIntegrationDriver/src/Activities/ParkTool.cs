/*
 * Maps the "ParkTool" activity onto typed properties: a Slot module reference and two optional
 * flags, Safe and Shutdown, all kept in the base Activity's string-keyed store. Getters use
 * TryGetValue and return null when a key has no value, and setters write through the indexer. Each
 * X_Definition property resolves the parameter definition under the same key as its property.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "ParkTool")]
    public class ParkTool : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public ParkTool(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal ParkTool(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        public ParkTool()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Must match the name in the DriverModelObject attribute on the class.
                return "ParkTool";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Passing false skips inherited attributes, so index 0 is the attribute declared
                // on ParkTool, cast with as to its own type.
                return typeof(ParkTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Slot
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.IModuleReference Slot
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Slot", out value))
                {
                    return value;
                }
                // When no value is stored under "Slot", the getter returns null rather than
                // throwing an exception.
                return null;
            }
            set
            {
                this["Slot"] = value;
            }
        }

        public IParameterDefinition Slot_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Slot");
            }
        }

        /// <summary>
        /// bool? gives three states: true, false, and null for a Safe parameter that has not been
        /// stored.
        /// </summary>
        public bool? Safe
        {
            get
            {
                System.Boolean value;
                // Fetched as System.Boolean and widened to bool? on return.
                if (this.TryGetValue<System.Boolean>("Safe", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["Safe"] = value;
            }
        }

        public IParameterDefinition Safe_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Safe");
            }
        }

        /// <summary>
        /// Independent of Safe; each flag has its own key and its own null-means-unset state.
        /// </summary>
        public bool? Shutdown
        {
            get
            {
                System.Boolean value;
                if (this.TryGetValue<System.Boolean>("Shutdown", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Assigning null passes null to the indexer rather than false.
                this["Shutdown"] = value;
            }
        }

        public IParameterDefinition Shutdown_Definition
        {
            get
            {
                // The cast throws InvalidCastException if Definition does not implement
                // IParameterDefinitionContainer.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Shutdown");
            }
        }

    }
}
