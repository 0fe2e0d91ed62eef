using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the available resource locks which are required by the various activities.
    /// </summary>
    [Flags, PublicAPI]
    public enum RobotResources
    {
        /// <summary>
        /// No resource.
        /// </summary>
        None = 0,

        /// <summary>
        /// The resource identifier defining exclusive motion commands of the left robot head.
        /// </summary>
        [CodePropriatary] LeftHead = 1,

        /// <summary>
        /// The resource identifier defining exclusive motion commands of the right robot head.
        /// </summary>
        [CodePropriatary] RightHead = 2,

        /// <summary>
        /// Defines an exclusive access for I/O control and maintenance operations
        /// </summary>
        Maintenance = 4,

        /// <summary>
        /// The resource identifier defining the terminal stop resource of the performed activity.
        /// </summary>
        [CodePropriatary] TerminalStop = 8
    }
}
