namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity CleanSyringe.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "CleanSyringe")]
    public class CleanSyringe : Activity
    {
        /// <summary>
        /// Initializes a new instance of the CleanSyringe class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public CleanSyringe(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CleanSyringe class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal CleanSyringe(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CleanSyringe class.
        /// </summary>
        public CleanSyringe()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name is read from the attribute string, which is the identifier the driver model
            // sees, not the C# class name.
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
                // Indexing [0] throws if the DriverModelObject attribute is removed; the
                // reflection lookup repeats on each call.
                return typeof(CleanSyringe).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets WashSource.
        /// </summary>
        public IModuleReference WashSource
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue("WashSource", out value) ? value : null;
            }

            set
            {
                this["WashSource"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WashIndex.
        /// </summary>
        public int? WashIndex
        {
            get
            {
                int value;
                // The int? return type lets an unset index read as null instead of zero, and zero
                // may be a real position.
                return this.TryGetValue("WashIndex", out value) ? value : (int?)null;
            }

            set
            {
                // Assigning null passes a boxed null into the store under this key, rather than
                // removing it.
                this["WashIndex"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WashPenetrationDepth.
        /// </summary>
        public Quantity WashPenetrationDepth
        {
            get
            {
                Quantity value;
                // Wash and waste each have their own target, index and depth keys, so setting one
                // group leaves the other unset.
                return this.TryGetValue("WashPenetrationDepth", out value) ? value : null;
            }

            set
            {
                this["WashPenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Gets or sets AspirateFlowRate.
        /// </summary>
        public Quantity AspirateFlowRate
        {
            get
            {
                Quantity value;
                return this.TryGetValue("AspirateFlowRate", out value) ? value : null;
            }

            set
            {
                this["AspirateFlowRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets PullupDelay.
        /// </summary>
        public Quantity PullupDelay
        {
            get
            {
                Quantity value;
                return this.TryGetValue("PullupDelay", out value) ? value : null;
            }

            set
            {
                this["PullupDelay"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WasteTarget.
        /// </summary>
        public IModuleReference WasteTarget
        {
            get
            {
                IModuleReference value;
                return this.TryGetValue("WasteTarget", out value) ? value : null;
            }

            set
            {
                this["WasteTarget"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WasteIndex.
        /// </summary>
        public int? WasteIndex
        {
            get
            {
                int value;
                // An unset WasteIndex reads as null, the same as an unset WashIndex; neither falls
                // back to the other.
                return this.TryGetValue("WasteIndex", out value) ? value : (int?)null;
            }

            set
            {
                this["WasteIndex"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WastePenetrationDepth.
        /// </summary>
        public Quantity WastePenetrationDepth
        {
            get
            {
                Quantity value;
                return this.TryGetValue("WastePenetrationDepth", out value) ? value : null;
            }

            set
            {
                this["WastePenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Gets or sets DispenseFlowRate.
        /// </summary>
        public Quantity DispenseFlowRate
        {
            get
            {
                Quantity value;
                return this.TryGetValue("DispenseFlowRate", out value) ? value : null;
            }

            set
            {
                this["DispenseFlowRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WashVolume.
        /// </summary>
        public Quantity WashVolume
        {
            get
            {
                Quantity value;
                return this.TryGetValue("WashVolume", out value) ? value : null;
            }

            set
            {
                this["WashVolume"] = value;
            }
        }

        /// <summary>
        /// Gets or sets WashAirGapVolume.
        /// </summary>
        public Quantity WashAirGapVolume
        {
            get
            {
                Quantity value;
                return this.TryGetValue("WashAirGapVolume", out value) ? value : null;
            }

            set
            {
                this["WashAirGapVolume"] = value;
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
                // An unset cycle count reads as null, not zero, so a missing count is not the same
                // as zero cycles.
                return this.TryGetValue("Cycles", out value) ? value : (int?)null;
            }

            set
            {
                // The key "Cycles" is used here and in RinseWashLiner, but each activity keeps its
                // own store.
                this["Cycles"] = value;
            }
        }
    }
}
