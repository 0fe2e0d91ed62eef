namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "ReadBarcode" is the registered activity type name. Its parameters are a module, a position
    /// index and a Home mode.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ReadBarcode")]
    public class ReadBarcode : Activity
    {
        /// <summary>
        /// Create a new ReadBarcode object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public ReadBarcode(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an ReadBarcode object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal ReadBarcode(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an ReadBarcode activity object
        /// </summary>
        public ReadBarcode() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the ReadBarcode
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
                return (DriverModelObjectAttribute) typeof(ReadBarcode).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Target value for the ReadBarcode object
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
		/// Sets or gets the Index value for the ReadBarcode object
		/// </summary>
		public int? Index 
		{ 
			get 
			{
				int value;
				// Index is stored as an int. An unset index reads as null rather than 0.
				if (TryGetValue<int>("Index", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["Index"] = value;
			}
		}

		/// <summary>
		/// Options for the Home value of the ReadBarcode object
		/// </summary>
		public enum HomeOptions
		{ 
			/// <summary>
			/// These numbers are the raw values stored in "Home". They match the TransportVial
			/// values of the same name.
			/// </summary>
			Unchanged = 3,
			Source = 1
		}

		/// <summary>
		/// Sets or gets the Home value for the ReadBarcode object
		/// </summary>
		public HomeOptions Home_Enum
		{ 
			get 
			{
				// Home holds the raw number, and its ToString text is parsed back by numeric
				// value. For example, a stored 1 gives "1", which becomes Source.
				return (HomeOptions)Enum.Parse(typeof(HomeOptions), Home.ToString());
			}
			set 
			{
				// Stores the enum's underlying number, for example Unchanged becomes 3 in "Home".
				Home = (int)value;
			}
		}

		/// <summary>
		/// Sets or gets the Home value for the ReadBarcode object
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

        #endregion Properties
    }
}
