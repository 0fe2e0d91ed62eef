namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "SetTemperature" is the registered activity type name. All five parameters below are
    /// optional, and an unset one reads as null.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetTemperature")]
    public class SetTemperature : Activity
    {
        /// <summary>
        /// Create a new SetTemperature object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public SetTemperature(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an SetTemperature object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal SetTemperature(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an SetTemperature activity object
        /// </summary>
        public SetTemperature() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the SetTemperature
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
                return (DriverModelObjectAttribute) typeof(SetTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Target value for the SetTemperature object
		/// </summary>
		public IModuleReference Target 
		{ 
			get 
			{
				IModuleReference value;
				if (TryGetValue<IModuleReference>("Target", out value))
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

		/// <summary>
		/// Sets or gets the Temperature value for the SetTemperature object
		/// </summary>
		public Quantity Temperature 
		{ 
			get 
			{
				Quantity value;
				// Temperature and Tolerance are Quantity values, so their units travel with the
				// value. Nothing here converts or range-checks them.
				if (TryGetValue<Quantity>("Temperature", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Temperature"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the Tolerance value for the SetTemperature object
		/// </summary>
		public Quantity Tolerance 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("Tolerance", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Tolerance"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the MonitorTemperature value for the SetTemperature object
		/// </summary>
		public bool? MonitorTemperature 
		{ 
			get 
			{
				bool value;
				// MonitorTemperature and Wait are nullable. Null means "not specified", which is a
				// different state from false.
				if (TryGetValue<bool>("MonitorTemperature", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["MonitorTemperature"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the Wait value for the SetTemperature object
		/// </summary>
		public bool? Wait 
		{ 
			get 
			{
				bool value;
				if (TryGetValue<bool>("Wait", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Wait"] = value;
			}
		}

        #endregion Properties
    }
}
