namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity PickToolAdapter.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PickToolAdapter")]
    public class PickToolAdapter : Activity
    {
        /// <summary>
        /// Initializes a new instance of the PickToolAdapter class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public PickToolAdapter(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PickToolAdapter class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal PickToolAdapter(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PickToolAdapter class.
        /// </summary>
        public PickToolAdapter()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name comes from the attribute string, so renaming the class leaves it unchanged.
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
                // Indexing [0] throws IndexOutOfRangeException if the attribute is removed; the
                // lookup repeats on each call.
                return typeof(PickToolAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets ToolAdapter.
        /// </summary>
        public IModuleReference ToolAdapter
        {
            get
            {
                IModuleReference value;
                // An absent ToolAdapter key gives null rather than throwing.
                return this.TryGetValue("ToolAdapter", out value) ? value : null;
            }

            set
            {
                this["ToolAdapter"] = value;
            }
        }
    }
}
