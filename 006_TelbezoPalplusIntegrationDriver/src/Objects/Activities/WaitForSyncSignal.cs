namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity WaitForSyncSignal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "WaitForSyncSignal")]
    public class WaitForSyncSignal : Activity
    {
        /// <summary>
        /// Initializes a new instance of the WaitForSyncSignal class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public WaitForSyncSignal(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WaitForSyncSignal class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal WaitForSyncSignal(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WaitForSyncSignal class.
        /// </summary>
        public WaitForSyncSignal()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the DriverModelObject attribute string, which is what the driver
            // model matches on.
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed; the
                // result is not cached.
                return typeof(WaitForSyncSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Signal.
        /// </summary>
        public IModuleReference Signal
        {
            get
            {
                IModuleReference value;
                // An unset Signal returns null, so callers must check for null before using the
                // reference.
                return this.TryGetValue("Signal", out value) ? value : null;
            }

            set
            {
                this["Signal"] = value;
            }
        }
    }
}
