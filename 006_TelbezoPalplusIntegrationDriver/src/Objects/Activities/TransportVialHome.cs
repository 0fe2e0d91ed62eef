namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "TransportVialHome" is the registered activity type name. It takes only the vial plus the
    /// two leave flags, and has no destination.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "TransportVialHome")]
    public class TransportVialHome : Activity
    {
        /// <summary>
        /// Create a new TransportVialHome object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public TransportVialHome(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an TransportVialHome object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal TransportVialHome(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an TransportVialHome activity object
        /// </summary>
        public TransportVialHome() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the TransportVialHome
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
                return (DriverModelObjectAttribute) typeof(TransportVialHome).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Vial value for the TransportVialHome object
		/// </summary>
		public IModuleReference Vial 
		{ 
			get 
			{
				IModuleReference value;
				// The key "Vial" is specific to this activity. TransportVial names its module
				// "Source" instead.
				if (TryGetValue<IModuleReference>("Vial", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Vial"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the LeaveObject value for the TransportVialHome object
		/// </summary>
		public bool? LeaveObject 
		{ 
			get 
			{
				bool value;
				// A stored false reads back as false. Only an absent value gives null.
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
		/// Sets or gets the LeaveDrawerOpen value for the TransportVialHome object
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
