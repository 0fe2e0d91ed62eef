namespace Telbezo.Palplus.Base.Session
{
    /// <summary>
    /// Specialized session types
    /// </summary>
    /// <remarks>
    /// The in process client is the highest privileged client and must be supported by all systems supporting the ClientServer 
    /// model.
    /// </remarks>
    public enum SessionType
    {
        /// <summary>
        /// LocalTerminal is the first member and takes value 0, so it is the default of any
        /// SessionType that was never assigned.
        /// </summary>
        LocalTerminal,

        /// <summary>
        /// this session type is to be supported by all client server systems
        /// </summary>
        InProcessClient,

        /// <summary>
        /// In core robot enum when clients are connected over wcf
        /// </summary>
        RemoteClient
    }
}
