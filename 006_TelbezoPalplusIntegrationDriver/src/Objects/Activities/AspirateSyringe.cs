namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "AspirateSyringe".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "AspirateSyringe")]
    public class AspirateSyringe : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="AspirateSyringe" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public AspirateSyringe(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="AspirateSyringe" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal AspirateSyringe(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="AspirateSyringe" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public AspirateSyringe()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "AspirateSyringe" from the attribute.
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets a reference to the DriverModelObject attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Reflection runs on each call.
            get
            {
                // Indexing [0] throws if the attribute is removed.
                return typeof(AspirateSyringe).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        public Entities.Quantity Volume
        {
            // Volume, FlowRate, OverfillRate and PullupDelay are Quantity values, each stored
            // under its own key. Any of them may be null.
            get
            {
                Entities.Quantity value;
                // The key "Volume" must match the model property name.
                if (TryGetValue("Volume", out value))
                {
                    return value;
                }

                // Null means the volume was not set. No default is applied here.
                return default(Entities.Quantity);
            }

            set
            {
                this["Volume"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the flowRate.
        /// </summary>
        public Entities.Quantity FlowRate
        {
            // FlowRate is stored independently of Volume.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("FlowRate", out value))
                {
                    return value;
                }

                return default(Entities.Quantity);
            }

            set
            {
                this["FlowRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the overfillRate.
        /// </summary>
        public Entities.Quantity OverfillRate
        {
            // OverfillRate has its own key and is not derived from Volume or FlowRate.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("OverfillRate", out value))
                {
                    return value;
                }

                // Returns null when OverfillRate is unset.
                return default(Entities.Quantity);
            }

            set
            {
                this["OverfillRate"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the pullupDelay.
        /// </summary>
        public Entities.Quantity PullupDelay
        {
            // PullupDelay is a Quantity, so its time unit travels with the value.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("PullupDelay", out value))
                {
                    return value;
                }

                // Null means no pull-up delay was set.
                return default(Entities.Quantity);
            }

            set
            {
                this["PullupDelay"] = value;
            }
        }
    }
}
