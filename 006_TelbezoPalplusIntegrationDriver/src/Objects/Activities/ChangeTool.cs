namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity ChangeTool.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ChangeTool")]
    public class ChangeTool : Activity
    {
        /// <summary>
        /// Initializes a new instance of the ChangeTool class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public ChangeTool(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ChangeTool class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal ChangeTool(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ChangeTool class.
        /// </summary>
        public ChangeTool()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name is taken from the attribute string rather than nameof, so the class can be
            // renamed without changing it.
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
                // This throws if the DriverModelObject attribute is removed, because [0] indexes
                // an empty array, and it reflects on every call.
                return typeof(ChangeTool).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Tool.
        /// </summary>
        public IModuleReference Tool
        {
            get
            {
                IModuleReference value;
                // An absent Tool key, or a stored value not returned as IModuleReference, makes
                // the getter return null.
                return this.TryGetValue("Tool", out value) ? value : null;
            }

            set
            {
                this["Tool"] = value;
            }
        }
    }
}
