/*
 * Shared enumerations used across the driver's service contracts; several declare alias members
 * that share a value with another member, so both names compare equal.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
    public enum MessageSeverity
    {
        Error = 0,
        Warning = 1,
        Info = 2,
    }

    public enum ModuleDataChangeType
    {
        Created = 0,
        Modified = 1,
        Deleted = 2,
    }

    public enum PalPlusAccessMode
    {
        Shared = 0,
        Exclusive = 1,
    }

    public enum PalPlusDriverState
    {
        Interrupted = 0,
        Ready = 1,
        Running = 2,
        Error = 3,
        Busy = 4,
        Disconnected = 5,
        // Not yet known: the state the direct service refuses to send in.
        Undefined = -1,
    }

    public enum PalPlusLockType
    {
        None = 0,
        Maintenance = 1,
        Operation = 2,
    }

    public enum PalPlusNotificationEvent
    {
        Unknown = 0,
        SignalInjected = 1,
        System = 2,
        AbortRequested = 3,
    }

    [Flags]
    public enum PalPlusResourceLockType
    {
        None = 0,
        LeftHead = 1,
        RightHead = 2,
        Maintenance = 4,
        TerminalStop = 8,
        /// <summary>
        /// All is 7 = LeftHead | RightHead | Maintenance; TerminalStop (8) lies outside it, so All
        /// &amp; TerminalStop is 0.
        /// </summary>
        All = 7,
    }

    public enum PalPlusResourceType
    {
        LeftHead = 1,
        RightHead = 2,
        NoHead = 0,
        /// <summary>
        /// NoHead is 0, the default value of an unset field of this type; Invalid is -1.
        /// </summary>
        Invalid = -1,
        // Names the syringe exchange helper and the tools helper use for the heads.
        RoboticArmLeftArm = LeftHead,
        RoboticArmRightArm = RightHead,
        /// <summary>
        /// Head1 equals LeftHead, so Enum.ToString may print either name for value 1.
        /// </summary>
        Head1 = LeftHead,
    }

    public enum PalPlusValveDriveStatusType
    {
        Service = 0,
        Error = 1,
        ActiveLoadPosition = 2,
        StandbyInjectPosition = 3,
    }

    public enum ParameterAttribute
    {
        Min = 0,
        Max = 1,
        Default = 2,
    }

    public enum TraySystemAffectedPart
    {
        System = 0,
        Container = 1,
        Tray = 2,
    }
}
