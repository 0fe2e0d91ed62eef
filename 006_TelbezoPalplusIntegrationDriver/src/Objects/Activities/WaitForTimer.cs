namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "WaitForTimer".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "WaitForTimer")]
    public class WaitForTimer : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="WaitForTimer" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public WaitForTimer(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="WaitForTimer" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal WaitForTimer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="WaitForTimer" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public WaitForTimer()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "WaitForTimer" from the attribute.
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
            // Uses reflection on each access, without caching.
            get
            {
                // Throws IndexOutOfRangeException if the attribute is removed.
                return typeof(WaitForTimer).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public int? Timer
        {
            // The timer number is nullable, so an unset timer (null) differs from timer 0.
            get
            {
                int value;
                // The key "Timer" is shared in name with StartTimer.Timer and
                // InjectSampleGC.Timer. Each activity stores its own value.
                if (TryGetValue("Timer", out value))
                {
                    return value;
                }

                // Null is returned only when no "Timer" entry exists.
                return default(int?);
            }

            set
            {
                this["Timer"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        public Entities.Quantity Time
        {
            // Time and Tolerance are separate Quantity values under their own keys.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("Time", out value))
                {
                    return value;
                }

                // Null means no time was set.
                return default(Entities.Quantity);
            }

            set
            {
                this["Time"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance.
        /// </summary>
        public Entities.Quantity Tolerance
        {
            // The key "Tolerance" must match the model property name. The GC injection activity
            // uses "TimerTolerance" instead.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("Tolerance", out value))
                {
                    return value;
                }

                // Null means no tolerance was set.
                return default(Entities.Quantity);
            }

            set
            {
                this["Tolerance"] = value;
            }
        }
    }
}
