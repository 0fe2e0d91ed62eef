/*
 * Typed wrapper for the "SetStirrer" activity, covering a Stirrer module reference, a Speed
 * Quantity, a State flag, and the OnTime and OffTime Quantities. Every property reads the base
 * Activity's keyed store with TryGetValue, returning null when nothing is stored, and writes
 * through the indexer. The paired X_Definition properties look up the parameter definition under
 * the same key. The properties are independent of one another, so setting State leaves Speed,
 * OnTime and OffTime as they were.
 */
namespace Telbezo.Palplus.Integration.Driver.Activities
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.PalPlusApi;
    
    [DriverModelObject(DriverModelObjectType.Activity, "SetStirrer")]
    public class SetStirrer : Activity 
    {
        /// <summary>
        /// Constructor for direct execution
        /// </summary>
        /// <param name="directExecutionSession">Direct execution session</param>
        public SetStirrer(IDirectExecutionSession directExecutionSession) : base(directExecutionSession) 
        {
        }
        
        /// <summary>
        /// Constructor from activity data object
        /// </summary>
        /// <param name="dataObject">Data object to encapsulate</param>
        internal SetStirrer(ActivityData dataObject) : base(dataObject) 
        {
        }
        
        /// <summary>
        /// The parameterless constructor leaves all setup to the base class's default constructor.
        /// </summary>
        public SetStirrer()
        {
        }

        /// <summary>
        /// Retrieves the type name
        /// </summary>
        public static string TypeName
        {
            get
            {
                // Matches the name in the DriverModelObject attribute on the class.
                return "SetStirrer";
            }
        }
        
        /// <summary>
        /// Gets the metadata
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get 
            {
                // Only attributes declared on SetStirrer are searched, so element 0 is the
                // attribute shown above the class.
                return typeof(SetStirrer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        public Telbezo.Palplus.Integration.Driver.IModuleReference Stirrer
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.IModuleReference value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.IModuleReference>("Stirrer", out value))
                {
                    return value;
                }
                // No value stored under "Stirrer" yields null, not an exception.
                return null;
            }
            set
            {
                this["Stirrer"] = value;
            }
        }

        public IParameterDefinition Stirrer_Definition
        {
            get
            {
                // The cast throws InvalidCastException if Definition is not an
                // IParameterDefinitionContainer.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Stirrer");
            }
        }
        
        /// <summary>
        /// Quantity is a reference type, so an unset Speed reads as null rather than as a zero
        /// speed.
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
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("Speed");
            }
        }
        
        /// <summary>
        /// Three-valued: true, false, or null when no "State" value is stored.
        /// </summary>
        public bool? State
        {
            get
            {
                System.Boolean value;
                if (this.TryGetValue<System.Boolean>("State", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // A null assignment passes null through the indexer, not false.
                this["State"] = value;
            }
        }

        public IParameterDefinition State_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("State");
            }
        }
        
        /// <summary>
        /// OnTime and OffTime use separate keys, and this class does not require both to be set
        /// together.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OnTime
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("OnTime", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                this["OnTime"] = value;
            }
        }

        public IParameterDefinition OnTime_Definition
        {
            get
            {
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("OnTime");
            }
        }
        
        /// <summary>
        /// Null means no "OffTime" value is stored, which is distinct from a zero Quantity.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OffTime
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity value;
                if (this.TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>("OffTime", out value))
                {
                    return value;
                }
                return null;
            }
            set
            {
                // Stored as given, with no range or unit check in this class.
                this["OffTime"] = value;
            }
        }

        public IParameterDefinition OffTime_Definition
        {
            get
            {
                // Resolves the definition under "OffTime", the key shared with the getter and
                // setter.
                return ((IParameterDefinitionContainer)this.Definition).GetParameterDefinition("OffTime");
            }
        }

    }
}
