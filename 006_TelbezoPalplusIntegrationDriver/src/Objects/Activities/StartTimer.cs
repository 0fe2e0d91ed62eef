namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "StartTimer".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartTimer")]
    public class StartTimer : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="StartTimer" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public StartTimer(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="StartTimer" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal StartTimer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="StartTimer" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public StartTimer()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "StartTimer" from the attribute.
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
                // Indexing [0] throws if the attribute is missing.
                return typeof(StartTimer).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public int? Timer
        {
            // The timer number is nullable, so null means unset and 0 is a real timer number.
            get
            {
                int value;
                // The key "Timer" must match the model property name.
                if (TryGetValue("Timer", out value))
                {
                    return value;
                }

                // Returns null when no timer number has been stored.
                return default(int?);
            }

            set
            {
                // Assigning null passes null to the indexer under the same key.
                this["Timer"] = value;
            }
        }
    }
}
