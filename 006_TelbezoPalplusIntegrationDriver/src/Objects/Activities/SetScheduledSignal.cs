namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity SetScheduledSignal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetScheduledSignal")]
    public class SetScheduledSignal : Activity
    {
        /// <summary>
        /// Initializes a new instance of the SetScheduledSignal class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public SetScheduledSignal(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetScheduledSignal class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal SetScheduledSignal(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetScheduledSignal class.
        /// </summary>
        public SetScheduledSignal()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // The name is taken from the attribute string, which can differ from the class
                // name.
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
                // Indexing [0] throws if the attribute is removed, and the lookup is not cached.
                return typeof(SetScheduledSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                return this.TryGetValue("Signal", out value) ? value : null;
            }

            set
            {
                this["Signal"] = value;
            }
        }

        /// <summary>
        /// Gets or sets Time.
        /// </summary>
        public Quantity Time
        {
            get
            {
                Quantity value;
                // Time and Signal are independent keys; either one can be unset and read as null.
                return this.TryGetValue("Time", out value) ? value : null;
            }

            set
            {
                // Null is passed to the store as given; the indexer decides whether that clears
                // the entry.
                this["Time"] = value;
            }
        }
    }
}
