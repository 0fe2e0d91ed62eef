namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines how the resource shall be locked (shared or exclusive).
    /// </summary>
    [PublicAPI]
    public enum AccessMode
    {
        /// <summary>
        /// Sharing the resource with other subsystems is permitted for acquiring the associated resource.
        /// </summary>
        Shared,

        /// <summary>
        /// The resource is exclusively acquired by one of the subsystems only.
        /// </summary>
        Exclusive,
    }
}
