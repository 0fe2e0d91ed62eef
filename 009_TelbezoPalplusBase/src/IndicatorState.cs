namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Current status of an activity.
    /// </summary>
    public enum IndicatorState
    {
        /// <summary>
        /// Showing yellow blinking light.
        /// </summary>
        YellowBlinking,

        /// <summary>
        /// Showing permanent yellow light.
        /// </summary>
        YellowPermanent,

        /// <summary>
        /// Showing green blinking light.
        /// </summary>
        GreenBlinking,

        /// <summary>
        /// Showing permanent green light.
        /// </summary>
        GreenPermanent,

        /// <summary>
        /// Showing blue blinking light.
        /// </summary>
        BlueBlinking,

        /// <summary>
        /// Showing permanent blue light.
        /// </summary>
        BluePermanent
    }
}
