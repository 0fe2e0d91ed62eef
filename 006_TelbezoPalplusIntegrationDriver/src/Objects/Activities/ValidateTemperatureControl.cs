namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "ValidateTemperatureControl" is the registered activity type name. It takes only the module
    /// to check, stored under "Target".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ValidateTemperatureControl")]
    public class ValidateTemperatureControl : Activity
    {
        /// <summary>
        /// Create a new ValidateTemperatureControl object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public ValidateTemperatureControl(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an ValidateTemperatureControl object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal ValidateTemperatureControl(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an ValidateTemperatureControl activity object
        /// </summary>
        public ValidateTemperatureControl() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the ValidateTemperatureControl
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
                return (DriverModelObjectAttribute) typeof(ValidateTemperatureControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Target value for the ValidateTemperatureControl object
		/// </summary>
		public IModuleReference Target 
		{ 
			get 
			{
				IModuleReference value;
				// The key "Target" matches SetTemperature, so one module reference can be given to
				// both activities in the same form.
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

        #endregion Properties
    }
}
