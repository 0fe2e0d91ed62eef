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

        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Left = LeftHead,
        PrimaryArm = LeftHead,
        RobotArm1 = LeftHead,
        Robot1 = LeftHead,
        Head = LeftHead,
        // The offline data cache copies an object's two teach-point sets under these names.
        Workspace = LeftHead,
        /// <summary>
        /// The resource identifier defining exclusive motion commands of the left robot head.
        /// </summary>
        [CodePropriatary] LeftHead = 1,

        Right = RightHead,
        SecondaryArm = RightHead,
        Joint = RightHead,
        /// <summary>
        /// The resource identifier defining exclusive motion commands of the right robot head.
        /// </summary>
        [CodePropriatary] RightHead = 2,

        ApiMaintenanceLock = Maintenance,
        /// <summary>
        /// Defines an exclusive access for I/O control and maintenance operations
        /// </summary>
        Maintenance = 4,

        /// <summary>
        /// The resource identifier defining the terminal stop resource of the performed activity.
        /// </summary>
        [CodePropriatary] TerminalStop = 8,

        // Further values other parts use.
        NRlService = 16,
        SafetyMode = 32,
        GripArm = 256,
        Locations = 512,
        Robot = LeftHead | RightHead,
        All = LeftHead | RightHead | Maintenance | TerminalStop | NRlService | SafetyMode
    }
}
