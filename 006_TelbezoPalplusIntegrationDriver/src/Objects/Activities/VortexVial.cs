namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity VortexVial.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "VortexVial")]
    public class VortexVial : Activity
    {
        /// <summary>
        /// Initializes a new instance of the VortexVial class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public VortexVial(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VortexVial class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal VortexVial(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the VortexVial class.
        /// </summary>
        public VortexVial()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The type name is read from the attribute, so the attribute string is the identifier
            // the driver uses.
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
                // Indexing [0] throws IndexOutOfRangeException if the attribute is missing;
                // nothing caches the result.
                return typeof(VortexVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Source.
        /// </summary>
        public IModuleReference Source
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue("Source", out value) ? value : null;
            }

            set
            {
                this["Source"] = value;
            }
        }

        /// <summary>
        /// Gets or sets VortexMixerSpeed.
        /// </summary>
        public Quantity VortexMixerSpeed
        {
            get
            {
                Quantity value;
                // The speed is kept per activity under its own key, separate from SetVortexMixer's
                // "Speed" key.
                return this.TryGetValue("VortexMixerSpeed", out value) ? value : null;
            }

            set
            {
                this["VortexMixerSpeed"] = value;
            }
        }

        /// <summary>
        /// Gets or sets VortexMixer.
        /// </summary>
        public IModuleReference VortexMixer
        {
            get
            {
                IModuleReference value;
                // Source and VortexMixer are separate module references; either one can be null
                // while the other is set.
                return this.TryGetValue("VortexMixer", out value) ? value : null;
            }

            set
            {
                this["VortexMixer"] = value;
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
                // An unset Time returns null rather than a zero duration, so a missing value is
                // not the same as zero.
                return this.TryGetValue("Time", out value) ? value : null;
            }

            set
            {
                this["Time"] = value;
            }
        }
    }
}
