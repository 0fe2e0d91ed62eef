namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity MoveValveDrive.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "MoveValveDrive")]
    public class MoveValveDrive : Activity
    {
        /// <summary>
        /// Initializes a new instance of the MoveValveDrive class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public MoveValveDrive(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MoveValveDrive class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal MoveValveDrive(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MoveValveDrive class.
        /// </summary>
        public MoveValveDrive()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the DriverModelObject attribute, not from the class name, so
            // both must stay in step when either changes.
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// Gets the metadata attribute.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // This throws IndexOutOfRangeException if the attribute is removed, and it
                // reflects afresh on every call with no caching.
                return typeof(MoveValveDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Target.
        /// </summary>
        public IModuleReference Target
        {
            get
            {
                IModuleReference value;
                // A missing key, or a stored value that TryGetValue does not return as
                // IModuleReference, gives null.
                return this.TryGetValue("Target", out value) ? value : null;
            }

            set
            {
                this["Target"] = value;
            }
        }

        /// <summary>
        /// Gets or sets Position.
        /// </summary>
        public Quantity Position
        {
            get
            {
                Quantity value;
                // Position and Velocity are separate keys; leaving one unset makes its getter
                // return null rather than a default quantity.
                return this.TryGetValue("Position", out value) ? value : null;
            }

            set
            {
                // The key string must match the property name used by the named-value store; a
                // typo here makes the getter return null.
                this["Position"] = value;
            }
        }

        /// <summary>
        /// Gets or sets Velocity.
        /// </summary>
        public Quantity Velocity
        {
            get
            {
                Quantity value;
                return this.TryGetValue("Velocity", out value) ? value : null;
            }

            set
            {
                this["Velocity"] = value;
            }
        }
    }
}
