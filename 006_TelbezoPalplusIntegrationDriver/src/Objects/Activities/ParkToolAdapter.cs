namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity ParkToolAdapter.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ParkToolAdapter")]
    public class ParkToolAdapter : Activity
    {
        /// <summary>
        /// Initializes a new instance of the ParkToolAdapter class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public ParkToolAdapter(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ParkToolAdapter class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal ParkToolAdapter(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ParkToolAdapter class.
        /// </summary>
        public ParkToolAdapter()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // This activity defines no parameters; the attribute string is its only identity in
            // the driver model.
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
                // Indexing [0] throws if the DriverModelObject attribute is removed, and nothing
                // caches the reflection result.
                return typeof(ParkToolAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
    }
}
