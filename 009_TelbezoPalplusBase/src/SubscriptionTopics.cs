namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the type of subscription.
    /// </summary>
    [PublicAPI]
    public enum SubscriptionTopics
    {
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        AxisPosition = AxisPositions,
        DataPhysical = AxisPositions,
        /// <summary>
        /// The subject of axis position update messages
        /// </summary>
        [CodePropriatary] AxisPositions = 1,

        Temperature = Temperatures,
        /// <summary>
        /// The subject of temperature update messages
        /// </summary>
        [CodePropriatary] Temperatures = 2,
        DataEnergyManager = Temperatures,

        /// <summary>
        /// The subject of input signal update messages
        /// </summary>
        [CodePropriatary] Signals = 3,
        ExportedSignals = Signals,

        ObjectStatus = States,
        /// <summary>
        /// The subject of announcement updates
        /// </summary>
        States = 4,

        StatusAndErrorPublish = Notifications,
        /// <summary>
        /// The subject of notification updates
        /// </summary>
        Notifications = 5,

        // Further values other parts use.
        FrameworkCommunication = 6
    }
}
