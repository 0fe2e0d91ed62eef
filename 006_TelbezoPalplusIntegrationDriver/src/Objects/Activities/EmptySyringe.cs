namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Direct;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// The name given in this attribute is the type name this activity is known by in the driver
    /// model, and TypeName reads it back from here. Renaming the class leaves it unchanged, but
    /// editing the string changes the registered type name.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "EmptySyringe")]
    public class EmptySyringe : Activity
    {
        /// <summary>
        /// Create a new EmptySyringe object in direct execution context
        /// </summary>
        /// <param name="directExecutionSession">IExecutionSession to be used with direct execution</param>
        public EmptySyringe(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        
        /// <summary>
        /// Creates an EmptySyringe object based on Palplus activity data
        /// </summary>
        /// <param name="dataObject">Activity object retrieved from PAL+</param>
        internal EmptySyringe(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an EmptySyringe activity object
        /// </summary>
        public EmptySyringe() : base()
        {
        }

        #region ObjectTypeName

        /// <summary>
        /// Gets the interal name of the EmptySyringe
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
                // Reads the attribute through reflection on every access. Index 0 relies on the
                // class carrying exactly one DriverModelObjectAttribute, as declared above.
                return (DriverModelObjectAttribute) typeof(EmptySyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }
     
        #endregion

        #region Properties

		/// <summary>
		/// Sets or gets the FlowRate value for the EmptySyringe object
		/// </summary>
		public Quantity FlowRate 
		{ 
			get 
			{
				Quantity value;
				// The key "FlowRate" must match the parameter name in the activity record exactly.
				// If the value is not stored, or cannot be read as a Quantity, the getter returns
				// null.
				if (TryGetValue<Quantity>("FlowRate", out value))
				{
				    return value;
				}
				return null;
			}
			set 
			{
			    this["FlowRate"] = value;
			}
		}

        #endregion Properties
    }
}
