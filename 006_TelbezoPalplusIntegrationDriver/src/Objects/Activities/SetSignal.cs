namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity SetSignal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetSignal")]
    public class SetSignal : Activity
    {
        /// <summary>
        /// Initializes a new instance of the SetSignal class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public SetSignal(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetSignal class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal SetSignal(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetSignal class.
        /// </summary>
        public SetSignal()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name is read from the attribute string, not the class name, so editing the
            // attribute changes it.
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
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed, and
                // the lookup is not cached.
                return typeof(SetSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // The "Signal" key is also used by GetSignalState and WaitForSyncSignal, but each
                // activity has its own store.
                return this.TryGetValue("Signal", out value) ? value : null;
            }

            set
            {
                this["Signal"] = value;
            }
        }
    }
}
