using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumeration holding information on how to read a parameter.
    /// </summary>
    [Flags]
    public enum ParameterFragment
    {
        // Names other parts use for these values (the values are written as numbers).
        Null = None,
        Undefined = None,
        /// <summary>
        /// Undefined setting.
        /// </summary>
        None = 0,

        Statics = MemoryRead,
        /// <summary>
        /// Read from memory buffer.
        /// </summary>
        MemoryRead = 1,

        Dynamics = HardwareRead,
        /// <summary>
        /// Read from hardware device.
        /// </summary>
        HardwareRead = 2,

        AllValues = All,
        Full = All,
        Complete = All,
        Both = All,
        /// <summary>
        /// Read from memory first and only read from hardware if memory is not available.
        /// </summary>
        All = MemoryRead + HardwareRead,

        // Further values other parts use.
        OnlyInstanceValues = 1 << 2,
        MachineObjectData = 1 << 3,
        Simple = 1 << 4,
        Normal = 1 << 5,
        Constant = 1 << 6,
        PrimaryData = 1 << 7,
        Recursive = 1 << 8,
        HeaderUser = 1 << 9,
        ObjectList = 1 << 10,
        AmbientValues = 1 << 11,
        Value = 1 << 12,
        Reduced = 1 << 13,
        Minimal = 1 << 14,
        GC = 1 << 15,
        Children = 1 << 16,
        AttributesOnly = 1 << 17,
        Miscellaneous = 1 << 18,
        Type = 1 << 19,
        Head = 1 << 20,
        TechnologyDetails = 1 << 21,
        Status = 1 << 22,
        Public = 1 << 23,
        Machine = 1 << 24,
        DefinitionWithValues = 1 << 25
    }
}
