namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "PickTool".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickTool")]
    public class PickTool : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="PickTool" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public PickTool(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="PickTool" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal PickTool(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="PickTool" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public PickTool()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "PickTool" from the attribute.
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
            // Reflection runs on each access.
            get
            {
                // Indexing [0] fails if the attribute is removed.
                return typeof(PickTool).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the slot.
        /// </summary>
        public IModuleReference Slot
        {
            // Slot is a module reference. Null means no slot has been given.
            get
            {
                IModuleReference value;
                // The key "Slot" must match the model property. ParkTool uses the same key name
                // for its own slot.
                if (TryGetValue("Slot", out value))
                {
                    return value;
                }

                // Returns null when Slot is absent.
                return default(IModuleReference);
            }

            set
            {
                // Assigning null passes null to the indexer under the same key.
                this["Slot"] = value;
            }
        }
    }
}
