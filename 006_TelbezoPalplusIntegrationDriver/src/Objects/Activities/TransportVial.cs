namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "TransportVial" is the registered activity type name. It moves a vial from Source to
    /// Destination, with optional index, home and leave settings.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "TransportVial")]
    public class TransportVial : Activity
    {
        /// <summary>
        /// Create a new TransportVial object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public TransportVial(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an TransportVial object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal TransportVial(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an TransportVial activity object
        /// </summary>
        public TransportVial() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the TransportVial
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
                return (DriverModelObjectAttribute) typeof(TransportVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Source value for the TransportVial object
		/// </summary>
		public IModuleReference Source 
		{ 
			get 
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Source", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Source"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the Destination value for the TransportVial object
		/// </summary>
		public IModuleReference Destination 
		{ 
			get 
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Destination", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Destination"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the DestinationIndex value for the TransportVial object
		/// </summary>
		public int? DestinationIndex 
		{ 
			get 
			{
				int value;
				// DestinationIndex is separate from Destination. An unset index reads as null and
				// carries no default position.
				if (TryGetValue<int>("DestinationIndex", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["DestinationIndex"] = value;
			}
		}

		/// <summary>
		/// Options for the Home value of the TransportVial object
		/// </summary>
		public enum HomeOptions
		{ 
			/// <summary>
			/// These are the raw values of "Home". Home_Enum converts them both ways by number, so
			/// renumbering breaks records that are already stored.
			/// </summary>
			Undefined = 0,
			Source = 1,
			Destination = 2,
			Unchanged = 3
		}

		/// <summary>
		/// Sets or gets the Home value for the TransportVial object
		/// </summary>
		public HomeOptions Home_Enum
		{ 
			get 
			{
				// Parses the stored number's text. For example, 2 becomes "2", which becomes
				// Destination.
				return Home.HasValue ? (HomeOptions)Enum.Parse(typeof(HomeOptions), Home.ToString()) : HomeOptions.Undefined;
			}
			set 
			{
				// Writes through Home, so the record stores only the int. For example, Unchanged
				// is stored as 3.
				Home = (int)value;
			}
		}

		/// <summary>
		/// Sets or gets the Home value for the TransportVial object
		/// </summary>
		public int? Home 
		{ 
			get 
			{
				int value;
				if (TryGetValue<int>("Home", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Home"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the LeaveObject value for the TransportVial object
		/// </summary>
		public bool? LeaveObject 
		{ 
			get 
			{
				bool value;
				// LeaveObject and LeaveDrawerOpen use the same keys as the standalone LeaveObject
				// activity. Null means not specified.
				if (TryGetValue<bool>("LeaveObject", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["LeaveObject"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the LeaveDrawerOpen value for the TransportVial object
		/// </summary>
		public bool? LeaveDrawerOpen 
		{ 
			get 
			{
				bool value;
				if (TryGetValue<bool>("LeaveDrawerOpen", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["LeaveDrawerOpen"] = value;
			}
		}

        #endregion Properties
    }
}
