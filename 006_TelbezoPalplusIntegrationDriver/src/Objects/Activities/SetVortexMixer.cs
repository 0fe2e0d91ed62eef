namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity SetVortexMixer.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetVortexMixer")]
    public class SetVortexMixer : Activity
    {
        /// <summary>
        /// Initializes a new instance of the SetVortexMixer class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public SetVortexMixer(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetVortexMixer class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal SetVortexMixer(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SetVortexMixer class.
        /// </summary>
        public SetVortexMixer()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name is taken from the attribute string rather than the class name, so the two
            // can differ.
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
                // Indexing [0] throws if the attribute is missing, and reflection runs again on
                // each call.
                return typeof(SetVortexMixer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Speed.
        /// </summary>
        public Quantity Speed
        {
            get
            {
                Quantity value;
                // "Speed" is a separate key from VortexVial's "VortexMixerSpeed", so values are
                // not shared between them.
                return this.TryGetValue("Speed", out value) ? value : null;
            }

            set
            {
                this["Speed"] = value;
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
                return this.TryGetValue("VortexMixer", out value) ? value : null;
            }

            set
            {
                this["VortexMixer"] = value;
            }
        }

        /// <summary>
        /// Gets or sets State.
        /// </summary>
        public bool? State
        {
            get
            {
                bool value;
                // bool? keeps three states: true, false, and null when the key is unset.
                return this.TryGetValue("State", out value) ? value : (bool?)null;
            }

            set
            {
                // Assigning null writes a null entry rather than false, so "unset" and "false"
                // stay distinct.
                this["State"] = value;
            }
        }
    }
}
