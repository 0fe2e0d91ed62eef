namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Specified capabilities of machine adapter.
    /// </summary>
    public static class ProtocolCapabilities
    {
        /// <summary>
        /// Client could receive asynchronous events by polling.
        /// </summary>
        public const string EventPolling = "EventPolling";

        /// <summary>
        /// Client could receive asychronous events by providing callback.
        /// </summary>
        public const string EventCallback = "EventCallback";

        /// <summary>
        /// Client could monitor values by polling.
        /// </summary>
        public const string StatusPolling = "StatusPolling";

        /// <summary>
        /// Client could monitor values by using broadcast mechanism.
        /// </summary>
        public const string StatusBroadcasting = "StatusBroadcasting";

        /// <summary>
        /// Client could monitor values by using eventing mechanism (e.g. WS-Eventing).
        /// </summary>
        public const string StatusEventing = "StatusEventing";
    }
}
