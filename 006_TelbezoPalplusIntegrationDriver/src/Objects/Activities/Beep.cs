namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "Beep".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "Beep")]
    public class Beep : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="Beep" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public Beep(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="Beep" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal Beep(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="Beep" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public Beep()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "Beep" as declared in the attribute.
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
            // Looks the attribute up with reflection on every call.
            get
            {
                // Indexing [0] fails if the attribute is missing, so the attribute must stay on
                // the class.
                return typeof(Beep).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public Entities.Quantity Duration
        {
            // Duration and Frequency are stored under separate keys and are independent of each
            // other. Either one may be unset.
            get
            {
                Entities.Quantity value;
                // The key must match the model property name "Duration".
                if (TryGetValue("Duration", out value))
                {
                    return value;
                }

                // Null means the duration was not set.
                return default(Entities.Quantity);
            }

            set
            {
                this["Duration"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        public Entities.Quantity Frequency
        {
            // Frequency is also a Quantity, so the unit travels with the value.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("Frequency", out value))
                {
                    return value;
                }

                // Null means the frequency was not set. No default frequency is supplied here.
                return default(Entities.Quantity);
            }

            set
            {
                this["Frequency"] = value;
            }
        }
    }
}
