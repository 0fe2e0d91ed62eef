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
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        ControlModule = InProcess,
        /// <summary>
        /// The client runs in process
        /// </summary>
        InProcess = 0,

        /// <summary>
        /// The client is remote
        /// </summary>
        Remote
    }
}
