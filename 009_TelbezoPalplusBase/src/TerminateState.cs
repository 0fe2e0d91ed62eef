namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The execution state of the PAL+ either regular or due to an intended shutdown or reboot.
    /// </summary>
    public enum TerminateState
    {
        /// <summary>
        /// No indication about the PAL+ state.
        /// </summary>
        None,

        /// <summary>
        /// Intended reboot.
        /// </summary>
        Reboot,

        /// <summary>
        /// Intended termination.
        /// </summary>
        Terminate,

        /// <summary>
        /// shutdown the device
        /// </summary>
        Shutdown,

        /// <summary>
        /// A severe incident occured during application execution.
        /// </summary>
        Error
    }
}
