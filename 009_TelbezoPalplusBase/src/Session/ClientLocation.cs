namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Enumeration holding the location of the client
    /// </summary>
    /// <remarks>
    /// The client may run in process with the server or completely remote.
    /// </remarks>
    public enum ClientLocation
    {
        /// <summary>
        /// The client runs in process
        /// </summary>
        InProcess,

        /// <summary>
        /// The client is remote
        /// </summary>
        Remote
    }
}
