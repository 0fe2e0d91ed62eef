namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "StartPurgeSyringe" is the registered activity type name. Its only parameter is Timer, an
    /// int with no unit attached.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartPurgeSyringe")]
    public class StartPurgeSyringe : Activity
    {
        /// <summary>
        /// Create a new StartPurgeSyringe object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public StartPurgeSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an StartPurgeSyringe object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal StartPurgeSyringe(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an StartPurgeSyringe activity object
        /// </summary>
        public StartPurgeSyringe() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the StartPurgeSyringe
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
                return (DriverModelObjectAttribute) typeof(StartPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the Timer value for the StartPurgeSyringe object
		/// </summary>
		public int? Timer 
		{ 
			get 
			{
				int value;
				// An unset Timer reads as null, not 0, so "not given" stays distinct from a zero
				// timer.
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
