using System.Xml.Serialization;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// The robot arms known by the TELBEZO PalPlus MethodScript language.
	/// </summary>
    public enum PALRobotType
    {
        /// <summary>
        /// PAL RTC robot arm.
        /// </summary>
        RTC, 
        /// <summary>
        /// PAL RSI robot arm.
        /// </summary>
        RSI, 
        /// <summary>
        /// PAL LSI robot arm.
        /// </summary>
        LSI, 
        /// <summary>
        /// Dual head robot arm.
        /// </summary>
        DualHead, 
        /// <summary>
        /// Undefined / invalid robot arm.
        /// </summary>
        Invalid,
        /// <summary>
        /// PAL XSI robot arm.
        /// </summary>
        XSI,
        /// <summary>
        /// Robot arm whose type has no single shortcut.
        /// </summary>
        Unknown,
        /// <summary>
        /// The driver's name for the dual head robot arm.
        /// </summary>
        CogScidor = DualHead
    }
}
