namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The execution state of a Windows service.
    /// </summary>
    public enum ServiceState
    {
        /// <summary>
        /// The corresponding Windows service is running.
        /// </summary>
        Running,

        /// <summary>
        /// The corresponding Windows service is stopped.
        /// </summary>
        Stopped,

        // Further values other parts use.
        Instanciated
    }
}
