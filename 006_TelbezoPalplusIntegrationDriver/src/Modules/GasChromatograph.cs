namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    /// <summary>
    /// The description name "GCDescription" must stay in step with TypeName below.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "GCDescription")]
    public class GasChromatograph : DynamicModule {

        internal GasChromatograph() {
        }

        public static string TypeName {
            get { return "GCDescription"; }
        }

        private static DriverModelObjectAttribute Metadata {
            get { return typeof(GasChromatograph).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Returns a reference to another module rather than a state value. It is null when "Ready"
        /// is not stored as an IModuleReference.
        /// </summary>
        public IModuleReference Ready {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("Ready", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Null when no module reference is stored under "Injected".
        /// </summary>
        public IModuleReference Injected {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("Injected", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Null when no module reference is stored under "CryoTrap".
        /// </summary>
        public IModuleReference CryoTrap {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("CryoTrap", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Null when no module reference is stored under "Prepare".
        /// </summary>
        public IModuleReference Prepare {
            get {
                IModuleReference value;
                if (TryGetValue<IModuleReference>("Prepare", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// The fake injection will occur after this delay from the start of the PREP status.
        /// 
        /// PREPARE = false -> PREPARED -> start of the fake injection delay duration. During the fake injection delay duratuion the value of FakeInjectionDelay has to be set. When the delay duration has elapsed, PREPARE = true -> PREPARING  and the fake injection occurs. When the fake injection has finished, start of status READY.
        /// </summary>
        public Quantity FakeInjectionDelay {
            // Null when no delay is configured; callers must not treat null as a zero delay.
            get {
                Quantity value;
                if (TryGetValue<Quantity>("FakeInjectionDelay", out value))
                    return value;
                return null;
            }
        }
    }
}
