namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "ParkTool".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ParkTool")]
    public class ParkTool : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="ParkTool" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public ParkTool(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="ParkTool" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal ParkTool(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="ParkTool" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public ParkTool()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "ParkTool" from the attribute.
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
                // Throws IndexOutOfRangeException if the attribute is missing.
                return typeof(ParkTool).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the slot.
        /// </summary>
        public IModuleReference Slot
        {
            // Slot is a module reference. Null means it is unset.
            get
            {
                IModuleReference value;
                if (TryGetValue("Slot", out value))
                {
                    return value;
                }

                // Returns null when no slot was stored.
                return default(IModuleReference);
            }

            set
            {
                this["Slot"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the safe.
        /// </summary>
        public bool? Safe
        {
            // Safe and Shutdown are nullable flags, each with its own key. Null means not set.
            get
            {
                bool value;
                // The key "Safe" must match the model property name.
                if (TryGetValue("Safe", out value))
                {
                    return value;
                }

                // Null is different from an explicit false.
                return default(bool?);
            }

            set
            {
                this["Safe"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the shutdown.
        /// </summary>
        public bool? Shutdown
        {
            // Shutdown is independent of Safe and may be set alone.
            get
            {
                bool value;
                if (TryGetValue("Shutdown", out value))
                {
                    return value;
                }

                // Returns null when Shutdown was never set.
                return default(bool?);
            }

            set
            {
                this["Shutdown"] = value;
            }
        }
    }
}
