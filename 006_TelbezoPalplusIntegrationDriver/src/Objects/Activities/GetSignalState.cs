namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.PalPlusApi;
    using Direct;

    /// <summary>
    /// Activity GetSignalState.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "GetSignalState")]
    public class GetSignalState : Activity
    {
        /// <summary>
        /// Initializes a new instance of the GetSignalState class.
        /// </summary>
        /// <param name="directExecutionSession">Direct Execution Session to execute on.</param>
        public GetSignalState(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GetSignalState class.
        /// </summary>
        /// <param name="dataObject">ActivityData used to construct from.</param>
        internal GetSignalState(ActivityData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GetSignalState class.
        /// </summary>
        public GetSignalState()
        {
        }

        /// <summary>
        /// Gets the metadata typename.
        /// </summary>
        public static string TypeName
        {
            // The name is taken from the attribute, so it stays the same if the class is renamed.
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
                // This throws when the DriverModelObject attribute is absent, because [0] indexes
                // an empty array, and it reflects on every call.
                return typeof(GetSignalState).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets or sets Signal.
        /// </summary>
        public IModuleReference Signal
        {
            get
            {
                IModuleReference value;
                // An unset Signal, or a stored value not returned as IModuleReference, makes the
                // getter return null.
                return this.TryGetValue("Signal", out value) ? value : null;
            }

            set
            {
                this["Signal"] = value;
            }
        }
    }
}
