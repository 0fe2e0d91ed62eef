namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity PreFillSyringe.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PreFillSyringe")]
    public class PreFillSyringe : Activity
    {
        /// <summary>
        /// Initializes a new instance of the PreFillSyringe class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public PreFillSyringe(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PreFillSyringe class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal PreFillSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PreFillSyringe class.
        /// </summary>
        public PreFillSyringe()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the DriverModelObject attribute on this class, so renaming the
            // class leaves it unchanged, but editing the attribute string changes it.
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
                // the lookup runs again on every call.
                return typeof(PreFillSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Volume.
        /// </summary>
        public Quantity Volume
        {
            get
            {
                Quantity value;
                // An unset key gives null, not a zero quantity, so callers can tell a missing
                // parameter from a given one.
                return this.TryGetValue("Volume", out value) ? value : null;
            }

            set
            {
                // Assigning null still writes the key, so whether that clears or keeps an entry
                // depends on the store's indexer.
                this["Volume"] = value;
            }
        }
    }
}
