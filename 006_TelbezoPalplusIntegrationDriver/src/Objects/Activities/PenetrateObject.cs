namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    using Entities = Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// Driver proxy activity for the model object "PenetrateObject".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PenetrateObject")]
    public class PenetrateObject : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="PenetrateObject" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public PenetrateObject(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="PenetrateObject" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal PenetrateObject(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="PenetrateObject" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public PenetrateObject()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "PenetrateObject" from the attribute.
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
            // Reflection runs on each call; the result is not cached.
            get
            {
                // Indexing [0] throws if the attribute is missing.
                return typeof(PenetrateObject).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public IModuleReference Target
        {
            // Target is a module reference stored as an object, so null means no target has been
            // set.
            get
            {
                IModuleReference value;
                // The key "Target" must match the model property. MoveToObject uses the same key
                // name for its own target.
                if (TryGetValue("Target", out value))
                {
                    return value;
                }

                // Returns null when Target is absent.
                return default(IModuleReference);
            }

            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        public int? Index
        {
            // Index is nullable, so an unset index (null) is distinct from index 0.
            get
            {
                int value;
                // Only a missing "Index" entry gives null.
                if (TryGetValue("Index", out value))
                {
                    return value;
                }

                return default(int?);
            }

            set
            {
                this["Index"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the depth.
        /// </summary>
        public Entities.Quantity Depth
        {
            // Depth and Speed are Quantity values and carry their own units.
            get
            {
                Entities.Quantity value;
                // The key must match the model property "Depth".
                if (TryGetValue("Depth", out value))
                {
                    return value;
                }

                // Null means the depth was not set.
                return default(Entities.Quantity);
            }

            set
            {
                this["Depth"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the speed.
        /// </summary>
        public Entities.Quantity Speed
        {
            // Speed is independent of Depth and may be set without it.
            get
            {
                Entities.Quantity value;
                if (TryGetValue("Speed", out value))
                {
                    return value;
                }

                // Null means the speed was not set.
                return default(Entities.Quantity);
            }

            set
            {
                this["Speed"] = value;
            }
        }
    }
}
