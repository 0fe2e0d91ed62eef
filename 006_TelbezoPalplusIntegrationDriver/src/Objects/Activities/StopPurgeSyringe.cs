namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// "StopPurgeSyringe" is the registered activity type name. It has no parameters, so its record
    /// holds only what the base Activity stores.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StopPurgeSyringe")]
    public class StopPurgeSyringe : Activity
    {
        /// <summary>
        /// Create a new StopPurgeSyringe object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public StopPurgeSyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an StopPurgeSyringe object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal StopPurgeSyringe(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an StopPurgeSyringe activity object
        /// </summary>
        public StopPurgeSyringe() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the StopPurgeSyringe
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
                // Even without parameters, TypeName depends on this attribute lookup finding the
                // one attribute on the class.
                return (DriverModelObjectAttribute) typeof(StopPurgeSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties
        #endregion Properties
    }
}
