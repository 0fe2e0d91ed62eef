/*
 * Presents one kind of Peltier stack module as typed, read-only properties over values held by its
 * DynamicModule base. Each value property passes its own name as a string key to the inherited
 * TryGetValue. It returns the found value, or null when the lookup reports failure, so a missing
 * entry never shows up as a default such as 0 or false. DeviceError_Enum and DeviceState_Enum
 * build on the raw integer properties by parsing their codes into the nested enums. The class
 * declares no fields, so every read goes back to the base store.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using global::System;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    
    /// <summary>
    /// Registers the class as a driver model module under its description key. TypeName returns the
    /// same literal, so the two strings must be changed together.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Module, "PeltierStack2DWDescription")]
    public class PeltierStack2DW : DynamicModule, IStack, ITemperatureControl, ITeachTarget
    {
        
        /// <summary>
        /// This is the only declared constructor, and it is internal and empty. Code outside this
        /// assembly cannot create instances with new, and no values are set during construction.
        /// </summary>
        internal PeltierStack2DW()
        {
        }
        
        public static string TypeName
        {
            get
            {
                return "PeltierStack2DWDescription";
            }
        }
        
        /// <summary>
        /// Reads the attribute by reflection on each access. Passing false limits the search to
        /// attributes declared on this class itself. Indexing [0] depends on the attribute above
        /// being present; without it the returned array is empty and this throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return ((DriverModelObjectAttribute)(typeof(PeltierStack2DW).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
            }
        }
        
        /// <summary>
        /// The pattern below is shared by every value property: the key string equals the property
        /// name. Renaming one without the other makes the lookup miss, and the property then
        /// quietly returns null. Nothing is cached, so each read repeats the lookup.
        /// </summary>
        public Quantity MaxTemperature
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("MaxTemperature", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity MinTemperature
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("MinTemperature", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity StandbyTemperature
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("StandbyTemperature", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity TemperatureSetpoint
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("TemperatureSetpoint", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Value-type entries come back as Nullable, so an absent entry (null) stays distinct from
        /// a stored false.
        /// </summary>
        public System.Nullable<bool> StandbyTempControl
        {
            get
            {
                bool value;
                if (this.TryGetValue<bool>("StandbyTempControl", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity ActualTemperature
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("ActualTemperature", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public System.Nullable<int> DeviceWriteMapId
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("DeviceWriteMapId", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Converts the raw code by turning it into text and parsing that text against
        /// DeviceErrorOptions. Enum.Parse accepts numeric text, so 130 becomes "130" and then
        /// PeltierDefect. Read this only when DeviceError has a value, because Enum.Parse throws
        /// when there is no number to parse.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                return ((DeviceErrorOptions)(Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString())));
            }
        }
        
        public System.Nullable<int> DeviceError
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("DeviceError", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Uses the same text round trip against DeviceStateOptions: a stored -1 gives "-1" and
        /// parses to StartUp, and 2 gives Operational. It also throws when DeviceState has no
        /// value.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                return ((DeviceStateOptions)(Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString())));
            }
        }
        
        public System.Nullable<int> DeviceState
        {
            get
            {
                int value;
                if (this.TryGetValue<int>("DeviceState", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Quantity properties return null directly, which compiles only because Quantity is a
        /// reference type. The int, bool and double properties need Nullable to give the same
        /// result.
        /// </summary>
        public Quantity DrawerOpenSpeed
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("DrawerOpenSpeed", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity DrawerOpenCurrent
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("DrawerOpenCurrent", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity DrawerCloseSpeed
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("DrawerCloseSpeed", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity DrawerCloseCurrent
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("DrawerCloseCurrent", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity PeltierTemperature
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("PeltierTemperature", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity ActualCurrent
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("ActualCurrent", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity FanSpeed
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("FanSpeed", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public Quantity TemperatureSensorOffset
        {
            get
            {
                Quantity value;
                if (this.TryGetValue<Quantity>("TemperatureSensorOffset", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        public System.Nullable<double> TemperatureSensorGain
        {
            get
            {
                double value;
                if (this.TryGetValue<double>("TemperatureSensorGain", out value))
                {
                    return value;
                }
                return null;
            }
        }
        
        /// <summary>
        /// Every member has an explicit number, so DeviceError_Enum matches on these values, not on
        /// their order. Codes 0 to 24 have no gaps, and the list then jumps to 128.
        /// </summary>
        public enum DeviceErrorOptions
        {
            None = 0,
            PllNotLocked = 1,
            ComputingTime = 2,
            I2tLimitMotorOrDrive = 3,
            CurrentLimitMotorOrDrive = 4,
            BridgeVoltageOutOfRange = 5,
            BridgeOverCurrentLimit = 6,
            TemperatureLimit = 7,
            VoltageOutOfRange = 8,
            ExternalError = 9,
            NoValidTamaCodeAvailable = 10,
            InvalidPersistentParameters = 11,
            TamaOutOfMemory = 12,
            TamaDivisionByZero = 13,
            TamaNullReference = 14,
            TamaIndexOutOfRange = 15,
            TamaCorruptedState = 16,
            MonitorIsNotRunning = 17,
            InvalidEepromData = 18,
            EepromWriteOperationFailed = 19,
            SafeTorqueOffActiveWarning = 20,
            SafeTorqueOffInconsistent = 21,
            SafeTorqueOffStartupTestFailure = 22,
            SafeTorqueOffPulseTestFailure = 23,
            SafeTorqueOffTemperatureLimit = 24,
            HalfbridgeADefect = 128,
            HalfbridgeBDefect = 129,
            PeltierDefect = 130,
            FanDefect = 131,
            /// <summary>
            /// This class has a single sensor code at 132. PeltierStack2DW2T and PeltierStack6DW2T
            /// use 132 for TempSens1Defect and add 133. Each nested enum is its own type, so the
            /// same code gets the name from its own class.
            /// </summary>
            TempSensDefect = 132,
        }
        
        /// <summary>
        /// States run from -1 (StartUp) to 4, so a stored -1 is a named state and parses normally.
        /// </summary>
        public enum DeviceStateOptions
        {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
    }
}
