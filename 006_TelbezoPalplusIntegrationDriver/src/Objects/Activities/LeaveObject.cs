namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "LeaveObject" is the registered activity type name. The same name is also used as a bool
    /// parameter on the transport activities.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "LeaveObject")]
    public class LeaveObject : Activity
    {
        /// <summary>
        /// Create a new LeaveObject object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public LeaveObject(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an LeaveObject object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal LeaveObject(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an LeaveObject activity object
        /// </summary>
        public LeaveObject() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the LeaveObject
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
                return (DriverModelObjectAttribute) typeof(LeaveObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the StripDistance value for the LeaveObject object
		/// </summary>
		public Quantity StripDistance 
		{ 
			get 
			{
				Quantity value;
				// StripDistance is a Quantity, so its unit is kept with the value. Null means it
				// was not specified.
				if (TryGetValue<Quantity>("StripDistance", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["StripDistance"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the LeaveDrawerOpen value for the LeaveObject object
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

		/// <summary>
		/// Sets or gets the WipeOff value for the LeaveObject object
		/// </summary>
		public bool? WipeOff 
		{ 
			get 
			{
				bool value;
				// WipeOff is nullable. Null means the parameter is absent, which is different from
				// false.
				if (TryGetValue<bool>("WipeOff", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["WipeOff"] = value;
			}
		}

        #endregion Properties
    }
}
