namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The type of event being send to PAL+ Text workflow subscribers
    /// </summary>
    [PublicAPI]
    public enum Notification
    {
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        SchedulerLockingStateChanged = LockingUpdated,
        /// <summary>
        /// The event data contains the name of the lock
        /// </summary>
        LockingUpdated = 0,

        /// <summary>
        /// There was a user request to abort the activity 
        /// </summary>
        AbortRequested,

        /// <summary>
        /// The current selected storage device has been changed 
        /// </summary>
        StorageDeviceChanged,

        /// <summary>
        /// There was a change in the settings
        /// </summary>
        SettingsChanged,

        /// <summary>
        /// Subscriber is requested to disconnect from the provider
        /// </summary>
        DisconnectRequested,

        // Further values other parts use.
        Terminal,
        ConnectionLostError,
        NotifyGuiStatus,
        Reset
    }
}
