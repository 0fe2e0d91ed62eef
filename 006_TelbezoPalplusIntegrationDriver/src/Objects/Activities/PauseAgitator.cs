namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "PauseAgitator" is the registered activity type name. Its only parameter is the agitator
    /// module reference below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PauseAgitator")]
    public class PauseAgitator : Activity
    {
        /// <summary>
        /// Create a new PauseAgitator object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public PauseAgitator(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an PauseAgitator object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal PauseAgitator(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an PauseAgitator activity object
        /// </summary>
        public PauseAgitator() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the PauseAgitator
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
                // The lookup uses inherit false, so only the attribute declared on this exact
                // class is found.
                return (DriverModelObjectAttribute) typeof(PauseAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Agitator value for the PauseAgitator object
		/// </summary>
		public IModuleReference Agitator 
		{ 
			get 
			{
				IModuleReference value;
				// An unset agitator reads as null. The getter never supplies a default module.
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

        #endregion Properties
    }
}
