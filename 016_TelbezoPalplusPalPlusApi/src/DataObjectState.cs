namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Defines the valid states in which a data object can be present.
    /// </summary>
    public enum DataObjectState
    {
        /// <summary>
        /// Indicates that the data is complete.
        /// </summary>
        Complete,
        /// <summary>
        /// Indicates that the data is complete except for a transient 
        /// property (ex. holding, objectPresent).
        /// </summary>
        Partial,
        /// <summary>
        /// Indicates that data is not valid.
        /// </summary>
        Invalid,
        /// <summary>
        /// Same as <see cref="Invalid"/>.
        /// </summary>
        Faulted = Invalid,
        /// <summary>
        /// Indicates that the object no longer exists on the machine.
        /// </summary>
        Vanished,
    }
}
