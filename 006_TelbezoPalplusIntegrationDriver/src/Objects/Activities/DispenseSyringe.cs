namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "DispenseSyringe".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "DispenseSyringe")]
    public class DispenseSyringe : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="DispenseSyringe" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public DispenseSyringe(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="DispenseSyringe" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal DispenseSyringe(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="DispenseSyringe" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public DispenseSyringe()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "DispenseSyringe" from the attribute.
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
            // Reflection runs on every access.
            get
            {
                // Indexing [0] throws IndexOutOfRangeException if the attribute is missing.
                return typeof(DispenseSyringe).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        public Entities.Quantity Volume
        {
            // Volume and FlowRate use the same key names as AspirateSyringe, but they are held per
            // activity instance.
            get
            {
                Entities.Quantity value;
                // The key "Volume" must match the model property name.
                if (TryGetValue("Volume", out value))
                {
                    return value;
                }

                // Null means the volume was not set.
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
            // FlowRate is independent of Volume and may be left unset.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("FlowRate", out value))
                {
                    return value;
                }

                // Returns null when no flow rate was stored.
                return default(Entities.Quantity);
            }

            set
            {
                this["FlowRate"] = value;
            }
        }
    }
}
