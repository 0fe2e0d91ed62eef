namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "FillingStrokes" is the registered activity type name. Its parameters are a volume, two flow
    /// rates, two delays and a stroke count.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "FillingStrokes")]
    public class FillingStrokes : Activity
    {
        /// <summary>
        /// Create a new FillingStrokes object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public FillingStrokes(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an FillingStrokes object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal FillingStrokes(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an FillingStrokes activity object
        /// </summary>
        public FillingStrokes() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the FillingStrokes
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
                return (DriverModelObjectAttribute) typeof(FillingStrokes).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Volume value for the FillingStrokes object
		/// </summary>
		public Quantity Volume 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("Volume", out value))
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

		/// <summary>
		/// Sets or gets the AspirateFlowRate value for the FillingStrokes object
		/// </summary>
		public Quantity AspirateFlowRate 
		{ 
			get 
			{
				Quantity value;
				// Aspirate and dispense flow rates are stored under separate keys, so one can be
				// set without the other.
				if (TryGetValue<Quantity>("AspirateFlowRate", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["AspirateFlowRate"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the DispenseFlowRate value for the FillingStrokes object
		/// </summary>
		public Quantity DispenseFlowRate 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("DispenseFlowRate", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["DispenseFlowRate"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the PullupDelay value for the FillingStrokes object
		/// </summary>
		public Quantity PullupDelay 
		{ 
			get 
			{
				Quantity value;
				// The delays are Quantity values that carry their own time unit. Nothing here
				// converts or checks them.
				if (TryGetValue<Quantity>("PullupDelay", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["PullupDelay"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the DispenseDelay value for the FillingStrokes object
		/// </summary>
		public Quantity DispenseDelay 
		{ 
			get 
			{
				Quantity value;
				if (TryGetValue<Quantity>("DispenseDelay", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["DispenseDelay"] = value;
			}
		}

		/// <summary>
		/// Sets or gets the Count value for the FillingStrokes object
		/// </summary>
		public int? Count 
		{ 
			get 
			{
				int value;
				// Count is a plain int. An unset count reads as null, and negative or zero values
				// are stored as given.
				if (TryGetValue<int>("Count", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Count"] = value;
			}
		}

        #endregion Properties
    }
}
