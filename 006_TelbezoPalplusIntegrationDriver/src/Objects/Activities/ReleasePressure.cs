namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity ReleasePressure.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ReleasePressure")]
    public class ReleasePressure : Activity
    {
        /// <summary>
        /// Initializes a new instance of the ReleasePressure class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public ReleasePressure(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReleasePressure class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal ReleasePressure(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReleasePressure class.
        /// </summary>
        public ReleasePressure()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            get
            {
                // The name is read from the attribute string rather than the class name, so
                // editing the attribute changes it.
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
                // Indexing [0] throws IndexOutOfRangeException if the attribute is absent, and
                // reflection runs on every call.
                return typeof(ReleasePressure).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
        /// Gets or sets ReleaseTime.
        /// </summary>
        public Quantity ReleaseTime
        {
            get
            {
                Quantity value;
                // An unset ReleaseTime returns null, not a zero duration, so a missing value is
                // not the same as zero.
                return this.TryGetValue("ReleaseTime", out value) ? value : null;
            }

            set
            {
                // The key must match the property name exactly; a mismatch would make the getter
                // always return null.
                this["ReleaseTime"] = value;
            }
        }
    }
}
