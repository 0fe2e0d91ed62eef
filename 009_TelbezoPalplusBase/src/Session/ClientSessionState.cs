namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Enumeration holding states a ClientSession can have
    /// </summary>
    public enum ClientSessionState
    {
        /// <summary>
        /// Unknown state
        /// </summary>
        Unknown,
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Connected = Active,
        /// <summary>
        /// The session is active and can be used
        /// </summary>
        Active = 1,
        /// <summary>
        /// The session is timed out and has to be reestablished
        /// </summary>
        TimedOut,
        /// <summary>
        /// The session has been closed and has to be reestablished
        /// </summary>
        Closed,
        CloseSession = Closed,
    }
}
