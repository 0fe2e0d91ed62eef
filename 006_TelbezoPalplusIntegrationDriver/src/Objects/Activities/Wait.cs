namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "Wait".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "Wait")]
    public class Wait : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="Wait" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public Wait(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="Wait" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal Wait(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="Wait" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public Wait()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "Wait" from the attribute, not from the class name.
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
            // Reflection runs on every access because the result is not cached.
            get
            {
                // Throws IndexOutOfRangeException if the attribute is removed from the class.
                return typeof(Wait).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        public Entities.Quantity Time
        {
            // Time is a Quantity, which carries its own value and unit; no unit is assumed here.
            get
            {
                Entities.Quantity value;
                // The key "Time" has to match the model property name.
                if (TryGetValue("Time", out value))
                {
                    return value;
                }

                // Returns null when Time was never set, so callers must check for null before
                // using it.
                return default(Entities.Quantity);
            }

            set
            {
                this["Time"] = value;
            }
        }
    }
}
