namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "Depenetrate".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "Depenetrate")]
    public class Depenetrate : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="Depenetrate" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public Depenetrate(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="Depenetrate" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal Depenetrate(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="Depenetrate" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public Depenetrate()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "Depenetrate" from the attribute.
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
                // Throws IndexOutOfRangeException if the attribute is missing.
                return typeof(Depenetrate).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the wipeOff.
        /// </summary>
        public bool? WipeOff
        {
            // WipeOff has three states: true, false, or null for not set.
            get
            {
                bool value;
                // The key "WipeOff" must match the model property name exactly.
                if (TryGetValue("WipeOff", out value))
                {
                    return value;
                }

                // Null is returned only when the key is absent; an explicit false is returned as
                // false.
                return default(bool?);
            }

            set
            {
                // Assigning null passes null to the indexer under the same key.
                this["WipeOff"] = value;
            }
        }
    }
}
