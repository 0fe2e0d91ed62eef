using System.Runtime.Serialization;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    /// <summary>
    /// All states for Vial
    /// </summary>
    [DataContract]
    public enum VialStates
    {
        /// <summary>
        /// The created
        /// </summary>
        Created,
        /// <summary>
        /// The queued
        /// </summary>
        Queued,
        /// <summary>
        /// The running
        /// </summary>
        Running,
        /// <summary>
        /// The success
        /// </summary>
        Success,
        /// <summary>
        /// The failed
        /// </summary>
        Failed,
        /// <summary>
        /// No known state
        /// </summary>
        Unknown,
        /// <summary>
        /// The driver's name for Success
        /// </summary>
        Successful = Success,
        // The further states the integration controls' tray views use.
        None = Unknown + 1,
        Prepared,
        Processing,
        WaitingOnHandling,
        WaitingOnAnalysis,
        Incubation,
        Equilibrated,
        Injected,
        Finished,
        Error
    }
}
