namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Implementation.Objects;

    /// <summary>
    /// Driver proxy activity for the model object "MoveToObject".
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveToObject")]
    public class MoveToObject : Implementation.Direct.Activity
    {
        /// <summary>
        /// Constructor that initializes a new instance of the <see cref="MoveToObject" />
        /// class for direct execution.
        /// </summary>
        /// <param name="directExecutionSession">The session in which the activity is executed.</param>
        public MoveToObject(Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal constructor that creates a new instance of the
        /// <see cref="MoveToObject" /> activity based on addin data.
        /// </summary>
        /// <param name="dataObject">The addin activity data.</param>
        internal MoveToObject(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Constructor that intializes a new instance of the
        /// <see cref="MoveToObject" /> class.
        /// </summary>
        /// <remarks>
        /// Use this constructor when using the object for data representation.
        /// </remarks>
        public MoveToObject()
            : base()
        {
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        public static string TypeName
        {
            // Returns "MoveToObject" from the attribute.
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
                // Indexing [0] throws if the attribute is removed.
                return typeof(MoveToObject).GetCustomAttributes(
                    typeof(DriverModelObjectAttribute),
                    false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public IModuleReference Target
        {
            // Target is a module reference. Null means it is unset.
            get
            {
                IModuleReference value;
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
            // Index is nullable, so null means unset while 0 is a real index.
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
        /// Gets or sets the cutFoil.
        /// </summary>
        public bool? CutFoil
        {
            // CutFoil and OpenCoverPlate are independent tri-state flags: true, false, or null.
            get
            {
                bool value;
                // The key "CutFoil" must match the model property name.
                if (TryGetValue("CutFoil", out value))
                {
                    return value;
                }

                // Null means not set, which differs from false.
                return default(bool?);
            }

            set
            {
                this["CutFoil"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the openCoverPlate.
        /// </summary>
        public bool? OpenCoverPlate
        {
            get
            {
                bool value;
                // The key "OpenCoverPlate" must match the model property name.
                if (TryGetValue("OpenCoverPlate", out value))
                {
                    return value;
                }

                // Returns null when OpenCoverPlate was never set.
                return default(bool?);
            }

            set
            {
                this["OpenCoverPlate"] = value;
            }
        }
    }
}
