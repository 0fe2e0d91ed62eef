namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The name "SetAgitator" is what TypeName returns and identifies this activity type in the
    /// driver model. Keep it in step with the other activity names.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetAgitator")]
    public class SetAgitator : Activity
    {
        /// <summary>
        /// Create a new SetAgitator object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public SetAgitator(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an SetAgitator object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal SetAgitator(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an SetAgitator activity object
        /// </summary>
        public SetAgitator() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the SetAgitator
        /// </summary>
        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }

        #endregion

        #region Metadata
     
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute) typeof(SetAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Speed value for the SetAgitator object
		/// </summary>
		public Quantity Speed 
		{ 
			get 
			{
				Quantity value;
				// Every getter in this class follows the same pattern. A parameter that was never
				// set reads as null, never as zero or false, so callers can tell "not given" from
				// a real value.
				if (TryGetValue<Quantity>("Speed", out value))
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

		/// <summary>
		/// Sets or gets the Agitator value for the SetAgitator object
		/// </summary>
		public IModuleReference Agitator 
		{ 
			get 
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Agitator", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Agitator"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the State value for the SetAgitator object
		/// </summary>
		public bool? State 
		{ 
			get 
			{
				bool value;
				// Because the stored value is read as a plain bool, State reads as null when it is
				// absent. A stored false comes back as false.
				if (TryGetValue<bool>("State", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    // Assigning null still writes the "State" entry. Whether that clears the parameter
			    // depends on the base indexer.
			    this["State"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the OnTime value for the SetAgitator object
		/// </summary>
		public Quantity OnTime 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("OnTime", out value))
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

		/// <summary>
		/// Sets or gets the OffTime value for the SetAgitator object
		/// </summary>
		public Quantity OffTime 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("OffTime", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["OffTime"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the Timer value for the SetAgitator object
		/// </summary>
		public int? Timer 
		{ 
			get 
			{
				int value;
				// The key "Timer" is shared with StartPurgeSyringe. Each activity keeps its own
				// record, so the two never affect each other.
				if (TryGetValue<int>("Timer", out value))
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

        #endregion Properties
    }
}
