namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "Reset".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "Reset")]
    public class Reset : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="Reset" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public Reset(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="Reset" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal Reset(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="Reset" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public Reset()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns the model name from the attribute, not the class name, so renaming the class
            // keeps "Reset" as long as the attribute string stays.
            get
            {
                // Reads the attribute again through reflection on every call; nothing is cached.
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets a reference to the DriverModelObject attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // Only attributes declared on this class are considered, since inherit is false.
            get
            {
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed, so the
                // attribute is required for TypeName to work.
                return typeof(Reset).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }
    }
}
