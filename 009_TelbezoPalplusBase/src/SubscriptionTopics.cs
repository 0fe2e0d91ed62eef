namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the type of subscription.
    /// </summary>
    [PublicAPI]
    public enum SubscriptionTopics
    {
        /// <summary>
        /// The subject of axis position update messages
        /// </summary>
        [CodePropriatary] AxisPositions = 1,

        /// <summary>
        /// The subject of temperature update messages
        /// </summary>
        [CodePropriatary] Temperatures = 2,

        /// <summary>
        /// The subject of input signal update messages
        /// </summary>
        [CodePropriatary] Signals = 3,

        /// <summary>
        /// The subject of announcement updates
        /// </summary>
        States = 4,

        /// <summary>
        /// The subject of notification updates
        /// </summary>
        Notifications = 5
    }
}
