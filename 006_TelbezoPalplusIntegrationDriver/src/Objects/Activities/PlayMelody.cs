namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "PlayMelody".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PlayMelody")]
    public class PlayMelody : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="PlayMelody" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public PlayMelody(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="PlayMelody" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal PlayMelody(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="PlayMelody" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public PlayMelody()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "PlayMelody" from the attribute below, whatever the class is called.
            get
            {
                // Repeats a reflection lookup on every call.
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets a reference to the DriverModelObject attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Only this class's own attribute is read, because inherit is false.
            get
            {
                // Throws IndexOutOfRangeException if the attribute is missing.
                return typeof(PlayMelody).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the melody name.
        /// </summary>
        public string MelodyName
        {
            // The key "MelodyName" must match the model property name exactly, because the getter
            // and setter both use it to find the stored value.
            get
            {
                string value;
                // A value that was never set comes back as null, not as an empty string.
                if (TryGetValue("MelodyName", out value))
                {
                    return value;
                }

                return default(string);
            }

            set
            {
                this["MelodyName"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the beat factor.
        /// </summary>
        public double? BeatFactor
        {
            // The property is nullable so callers can tell an unset beat factor (null) from an
            // explicit 0.0.
            get
            {
                double value;
                // The value is read through a double out parameter. Only the missing-key case
                // gives null.
                if (TryGetValue("BeatFactor", out value))
                {
                    return value;
                }

                return default(double?);
            }

            set
            {
                // Setting null passes null to the indexer under the same key.
                this["BeatFactor"] = value;
            }
        }
    }
}
