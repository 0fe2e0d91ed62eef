/*
 * Presents a module's stored device and tool readings as typed, read-only, nullable properties,
 * plus enum views that turn the DeviceError and DeviceState numbers into named options. Every
 * getter goes through the base class TryGetValue with a fixed key and yields null when that lookup
 * fails. The _Enum properties call the matching int? getters and parse their text, so they depend
 * on those getters and on the enum numbers matching the stored values. Nothing is cached here, and
 * each read asks the base class again.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    /// <summary>
    /// TypeName below repeats the description name given here, so the two must be changed together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "ToolControlDescription")]
    public class ToolControl : DynamicModule
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        internal ToolControl() { }

        /// <summary>
        /// Static property Name
        /// </summary>
        public static string TypeName
        {
            get { return "ToolControlDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            // Reads back the DriverModelObject attribute of this exact class. The [0] index
            // depends on that attribute staying in place, because inherit is false.
            get { return typeof(ToolControl).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// Enumeration options for DeviceError
        /// </summary>
        public enum DeviceErrorOptions
        {
            /// <summary>
            /// Codes 0 to 24 and 128 to 138 are named, with a gap between them. DeviceError_Enum
            /// converts by number, so each value here must equal the code stored under DeviceError.
            /// </summary>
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
            Halfbridge1Defect = 128,
            Halfbridge2Defect = 129,
            Halfbridge3Defect = 130,
            Halfbridge4Defect = 131,
            ImpedanceHB1OutOfRange = 132,
            ImpedanceHB2OutOfRange = 133,
            ImpedanceHB3OutOfRange = 134,
            ImpedanceHB4OutOfRange = 135,
            TempSens1Defect = 136,
            TempSens2Defect = 137,
            IoExpanderCommError = 138,
        }

        /// <summary>
        /// Enumeration options for DeviceState
        /// </summary>
        public enum DeviceStateOptions
        {
            /// <summary>
            /// StartUp is -1, so a negative stored state is expected. Enum.Parse accepts the text
            /// "-1" and returns StartUp.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }

        /// <summary>
        /// Null here means the lookup failed and is distinct from a stored 0.
        /// </summary>
        public int ?DeviceWriteMapId
        {
            get
            {
                int result;
                if (this.TryGetValue("DeviceWriteMapId", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets enumeration value for DeviceError
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            // Converts through text. A DeviceError of 130 becomes "130" and parses to
            // Halfbridge3Defect. A value of 50, which lies in the unnamed gap, parses to an enum
            // value with no name instead of failing. A null DeviceError leaves nothing to parse,
            // and Enum.Parse throws ArgumentException, so check DeviceError for null before
            // reading this.
            get { return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString()); }
        }

        /// <summary>
        /// This is the source integer for DeviceError_Enum, and each read of that property calls
        /// this getter again.
        /// </summary>
        public int ?DeviceError
        {
            get
            {
                int result;
                if (this.TryGetValue("DeviceError", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets enumeration value for DeviceState
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            // Follows the same text route as DeviceError_Enum: a DeviceState of -1 gives StartUp,
            // 2 gives Operational, and null makes Enum.Parse throw ArgumentException.
            get { return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString()); }
        }

        public int ?DeviceState
        {
            get
            {
                int result;
                if (this.TryGetValue("DeviceState", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Null comes from a failed lookup and differs from a stored false. Callers that treat null
        /// as false merge the two cases.
        /// </summary>
        public bool? ToolPresent
        {
            get
            {
                bool result;
                if (this.TryGetValue("ToolPresent", out result))
                {
                    return result;
                }
                return null;
            }
        }
        public bool? ToolEepromAccess
        {
            get
            {
                bool result;
                if (this.TryGetValue("ToolEepromAccess", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Can be used to release door handle without unlock.
        /// </summary>
        public bool? HallSensorCovered
        {
            // Has the same three states as ToolPresent: true, false, or null when the lookup
            // fails.
            get
            {
                bool result;
                if (this.TryGetValue("HallSensorCovered", out result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// An int lookup like DeviceWriteMapId. The two read separate keys and share no value.
        /// </summary>
        public int ?ToolWriteMapId
        {
            get
            {
                int result;
                if (this.TryGetValue("ToolWriteMapId", out result))
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Null when the lookup fails, so it is not the same as a count of zero.
        /// </summary>
        public int ?CouplingCount
        {
            get
            {
                int result;
                if (this.TryGetValue("CouplingCount", out result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// PwmOut1 to PwmOut4 and PwmAV1 to PwmAV4 each read their own key. None is derived from
        /// another, and each can be null on its own.
        /// </summary>
        public Quantity PwmOut1
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmOut1", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmAV1
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmAV1", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmOut2
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmOut2", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmAV2
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmAV2", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmOut3
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmOut3", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmAV3
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmAV3", out result))
                {
                    return result;
                }
                return null;
            }
        }

        public Quantity PwmOut4
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmOut4", out result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Last of the eight PWM getters. Adding a channel means a new property with its own key
        /// string, since nothing here lists the keys.
        /// </summary>
        public Quantity PwmAV4
        {
            get
            {
                Quantity result;
                if (this.TryGetValue("PwmAV4", out result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
