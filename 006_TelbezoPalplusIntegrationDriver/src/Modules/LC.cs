using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Registers this class as the module for the "LCDescription" type name. TypeName below returns
    /// the same string, so the two must change together. Every property reads its value by key
    /// through TryGetValue and returns null when the key is not set. It never returns a default, so
    /// callers must handle null for Ready, each Injected reference, FakeInjectionSignal and
    /// FakeInjectionDelay.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "LCDescription")]
    public class LC : DynamicModule
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the module. Outside code gets
        /// instances from the driver model and does not construct them.
        /// </summary>
        internal LC() { }


        /// <summary>
        /// Must equal the attribute's name string above. A mismatch would let code that looks types
        /// up by TypeName and code that reads the attribute disagree about this module.
        /// </summary>
        public static string TypeName { get { return "LCDescription"; } }

        /// <summary>
        /// Reads the first DriverModelObjectAttribute declared directly on LC, not inherited. If
        /// the attribute is removed, the [0] index throws. If another attribute type replaced it,
        /// the "as" cast would return null.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return (typeof(LC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]) as DriverModelObjectAttribute; } }



        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of the module finish the initial procedure.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference Ready { get { IModuleReference value; if (TryGetValue("Ready", out value)) { return value; } else { return null; } } }

        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of LC injected.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference Injected1 { get { IModuleReference value; if (TryGetValue("Injected1", out value)) { return value; } else { return null; } } }

        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of LC injected.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference Injected2 { get { IModuleReference value; if (TryGetValue("Injected2", out value)) { return value; } else { return null; } } }

        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of LC injected.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference Injected3 { get { IModuleReference value; if (TryGetValue("Injected3", out value)) { return value; } else { return null; } } }

        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of LC injected.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference Injected4 { get { IModuleReference value; if (TryGetValue("Injected4", out value)) { return value; } else { return null; } } }

        /// <summary> Reference of the module, defined by user, that can be linked with module's event to perform customer connection logic in case of a
        /// triggered fake injection.If the defined customer logic
        /// blocks control flow fake injection run will be very probable.In this case a separate place outside the method call queue
        /// should be created to delegate the defined behavior - this
        /// should not solve the problem but can be helpful to mitigate it.Example: if CustomerLogic is called sequentially in the method call queue
        /// and is still occupying control flow then the simulated
        /// injection will be happening in the background as an own task that is queued in method queue. The sequence in which
        /// all tasks are done is impacted by the run time of CustomerLogic.NOTE: For productive applications this issue
        /// becomes non-existent since method enqueueing directly queues
        /// entries at the start of the threaded task ... some more implementation in the core is necessary to enable this for the
        /// emulator mode.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public IModuleReference FakeInjectionSignal { get { IModuleReference value; if (TryGetValue("FakeInjectionSignal", out value)) { return value; } else { return null; } } }

        /// <summary> Used to determine delay time between start of FakeInjection and FakeInjectionSignal event) for TestRun only.
        /// <para> Article in user's manual: LC Module </para> 
        /// </summary>
        public Quantity FakeInjectionDelay { get { Quantity value; if (TryGetValue("FakeInjectionDelay", out value)) { return value; } else { return null; } } }
    }
}
