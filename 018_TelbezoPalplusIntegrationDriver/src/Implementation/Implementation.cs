/*
 * Internal enums and small interfaces for the driver's implementation layer, plus two public
 * enums; a client context carries a Guid id, and the three local interfaces each expose one
 * parameterless member, for executing, for validating, and for handling a vial.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal interface IClientContext
    {
        Guid ClientId { get; }
    }

    internal enum TraySystemUpdateMode
    {
        Manual = 0,
        Automatic = 1,
        /// <summary>
        /// ManualUpdateRequired is an alias of Manual, value 0, so the two cannot be told apart at
        /// run time.
        /// </summary>
        ManualUpdateRequired = Manual,
    }
}

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal interface ILocalActivityExecution
    {
        void Execute();
    }

    internal interface ILocalValidation
    {
        /// <summary>
        /// Returns one message rather than a sequence.
        /// </summary>
        IActivityValidationMessage Validate();
    }

    internal interface ILocalVolatailHandling
    {
        void HandleVial();
    }
}

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    /// <summary>
    /// Many aliases map onto just three values, so a switch can only have cases for 0, 1 and 2;
    /// listing an alias and its target as separate case labels is a compile error.
    /// </summary>
    public enum DriverModelObjectType
    {
        Activity = 0,
        Module = 1,
        Capability = 2,
        // Names the generated model classes give the same three kinds.
        ActivityObject = Activity,
        Description = Module,
        ModuleDescription = Module,
        ModuleDefinition = Module,
        ModuleType = Module,
        ModuleTypeDesignator = Module,
        Type = Module,
        Table = Module,
        Dynamic = Module,
        DynamicModule = Module,
        Modules = Module,
        ResourceModule = Module,
        PrimitiveValueObject = Module,
        Contract = Capability,
        Interface = Capability,
        ModuleCapability = Capability,
    }

    internal enum DriverParameterValueHandling
    {
        DriverCalculatedValue = 0,
        PalPlusValue = 1,
    }

    internal enum MapParameterBehavior
    {
        Override = 0,
        SetOnce = 1,
        DoNothingIfExisting = 2,
    }
}

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules
{
    internal enum ModuleFilter
    {
        Client = 0,
        None = 1,
    }
}

namespace Telbezo.Palplus.Integration.Driver.Implementation.Validation
{
    public enum MethodValidationDepth
    {
        Complete = 0,
        /// <summary>
        /// Complete is 0, the default, while Local is 1 and Full is 2.
        /// </summary>
        Local = 1,
        Full = 2,
        // Depth one, as the script parameter validator names it.
        One = Local,
    }

    public enum ValidationFindingSeverity
    {
        Unknown = 0,
        Warning = 1,
        Error = 2,
    }
}
