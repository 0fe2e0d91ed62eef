namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity InjectSampleLC.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "InjectSampleLC")]
    public class InjectSampleLC : Activity
    {
        /// <summary>
        /// Initializes a new instance of the InjectSampleLC class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public InjectSampleLC(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InjectSampleLC class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal InjectSampleLC(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InjectSampleLC class.
        /// </summary>
        public InjectSampleLC()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the attribute string "InjectSampleLC", not from the class name,
            // so both must stay in step.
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
                // Indexing [0] throws if the attribute is removed, and reflection repeats on every
                // call.
                return typeof(InjectSampleLC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
        /// Gets or sets InjectedSignal1.
        /// </summary>
        public IModuleReference InjectedSignal1
        {
            get
            {
                IModuleReference value;
                // The two injected signal references are stored under separate keys, and each
                // reads as null when unset.
                return this.TryGetValue("InjectedSignal1", out value) ? value : null;
            }

            set
            {
                this["InjectedSignal1"] = value;
            }
        }

        /// <summary>
        /// Gets or sets InjectedSignal2.
        /// </summary>
        public IModuleReference InjectedSignal2
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue("InjectedSignal2", out value) ? value : null;
            }

            set
            {
                this["InjectedSignal2"] = value;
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
                // An absent Volume gives null, not a zero quantity, so unset and zero stay
                // distinct.
                return this.TryGetValue("Volume", out value) ? value : null;
            }

            set
            {
                this["Volume"] = value;
            }
        }

        /// <summary>
        /// Gets or sets FlowRate.
        /// </summary>
        public Quantity FlowRate
        {
            get
            {
                Quantity value;
                return this.TryGetValue("FlowRate", out value) ? value : null;
            }

            set
            {
                this["FlowRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets PreDelay.
        /// </summary>
        public Quantity PreDelay
        {
            get
            {
                Quantity value;
                // PreDelay and PostDelay are independent keys; setting one does not set the other.
                return this.TryGetValue("PreDelay", out value) ? value : null;
            }

            set
            {
                this["PreDelay"] = value;
            }
        }

        /// <summary>
        /// Gets or sets PostDelay.
        /// </summary>
        public Quantity PostDelay
        {
            get
            {
                Quantity value;
                return this.TryGetValue("PostDelay", out value) ? value : null;
            }

            set
            {
                // Null is passed to the indexer as given; whether that removes the entry depends
                // on the store.
                this["PostDelay"] = value;
            }
        }
    }
}
