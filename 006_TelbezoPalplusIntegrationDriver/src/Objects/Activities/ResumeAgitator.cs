namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "ResumeAgitator" is the registered activity type name. It mirrors PauseAgitator and takes
    /// the same single "Agitator" parameter.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ResumeAgitator")]
    public class ResumeAgitator : Activity
    {
        /// <summary>
        /// Create a new ResumeAgitator object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public ResumeAgitator(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an ResumeAgitator object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal ResumeAgitator(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an ResumeAgitator activity object
        /// </summary>
        public ResumeAgitator() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the ResumeAgitator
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
                return (DriverModelObjectAttribute) typeof(ResumeAgitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Agitator value for the ResumeAgitator object
		/// </summary>
		public IModuleReference Agitator 
		{ 
			get 
			{
				IModuleReference value;
				// The key must stay "Agitator" to match PauseAgitator and SetAgitator, which store
				// the same parameter name.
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
