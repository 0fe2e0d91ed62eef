namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity RinseWashLiner.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "RinseWashLiner")]
    public class RinseWashLiner : Activity
    {
        /// <summary>
        /// Initializes a new instance of the RinseWashLiner class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public RinseWashLiner(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RinseWashLiner class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal RinseWashLiner(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RinseWashLiner class.
        /// </summary>
        public RinseWashLiner()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the DriverModelObject attribute, so the attribute string is what
            // must stay stable for lookups.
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
                // Indexing [0] throws IndexOutOfRangeException if the attribute is gone, and
                // reflection runs on every access.
                return typeof(RinseWashLiner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Target.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue("Target", out value) ? value : null;
            }

            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Gets or sets Cycles.
        /// </summary>
        public int? Cycles
        {
            get
            {
                int value;
                // Returning int? keeps an absent count distinct from zero cycles; the cast is
                // needed for the conditional's type.
                return this.TryGetValue("Cycles", out value) ? value : (int?)null;
            }

            set
            {
                // A null value is written under "Cycles" as given; the store decides what a null
                // entry means.
                this["Cycles"] = value;
            }
        }
    }
}
