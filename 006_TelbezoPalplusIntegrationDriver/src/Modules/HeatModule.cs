/*
 * Exposes a heating module's limits, setpoints, live temperature, status codes and PID settings as
 * typed, read-only properties over the named values held by the DynamicModule base. Each getter
 * asks TryGetValue for one fixed key and returns null when that lookup reports failure. This lets
 * a caller tell an absent value from a real zero or false. The integer DeviceError and DeviceState
 * codes also have _Enum companions that turn the stored number into a named option through
 * Enum.Parse. No member here writes a value.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The name string here and the literal TypeName returns are written out separately. Renaming
    /// one without the other makes TypeName and the reflected Metadata disagree.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "HeatModuleDescription")]
    public class HeatModule : DynamicModule, ICapability, IModule, IModuleReference, ITemperatureControl
    {
        #region constructors

        /// <summary>
        /// Because the constructor is internal, code outside this assembly cannot create a
        /// HeatModule directly. All values live in the base's store, so there is nothing to set up
        /// here.
        /// </summary>
        internal HeatModule()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            // Returns a literal equal to the attribute argument above instead of reading the
            // attribute, so no reflection runs on each read.
            get { return "HeatModuleDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Looks only at attributes declared on HeatModule itself (inherit is false) and
                // takes element [0]. That index exists because the class carries one
                // DriverModelObject attribute.
                return typeof(HeatModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        #endregion
        #region properties
        /// <summary>
        /// Gets 'MaxTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaxTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // Every getter in this class repeats this pattern. It declares an out variable of
                // the expected type, asks for one fixed key equal to the property's name, and
                // returns the value only when TryGetValue reports success.
                if (this.TryGetValue("MaxTemperature", out var))
                {
                    return var;
                }
                // Null means the lookup failed for this key, so callers must null-check before
                // using the Quantity.
                return null;
            }
        }

        /// <summary>
        /// Gets 'MinTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("MinTemperature", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'StandbyTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("StandbyTemperature", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'TemperatureSetpoint'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSetpoint
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("TemperatureSetpoint", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'StandbyTempControl'.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool var;
                // The out variable is a plain bool, so a successful lookup widens to bool? true or
                // false and a failed one maps to null. That gives three states: on, off, or
                // unknown.
                if (this.TryGetValue("StandbyTempControl", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'ActualTemperature'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualTemperature
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("ActualTemperature", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'DeviceWriteMapId'.
        /// </summary>
        public int? DeviceWriteMapId
        {
            get
            {
                int var;
                // A failed lookup gives null rather than 0, so 0 stays available as a real map id.
                if (this.TryGetValue("DeviceWriteMapId", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Values of 'DeviceError'.
        /// </summary>
        public enum DeviceErrorOptions : int
        {
            /// <summary>
            /// Codes 0 through 24 form one contiguous block and the list resumes at 128. Any code
            /// in between has no named member here.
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
            /// <summary>
            /// The high block starts here. DeviceError_Enum still maps these by name, for example
            /// 130 parses to HeaterCartridgeDefect and 132 to StepperIcTempLimit.
            /// </summary>
            HalfbridgeDefect = 128,
            TempSensDefect = 129,
            HeaterCartridgeDefect = 130,
            DriveBeltError = 131,
            StepperIcTempLimit = 132
        }

        /// <summary>
        /// Gets 'DeviceError' as an option value.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // The int? code is turned into its decimal string and parsed back, so 7 becomes
                // "7" and then TemperatureLimit. Enum.Parse accepts any numeric string, so a code
                // with no member, such as 50, comes back as an unnamed DeviceErrorOptions value
                // instead of throwing. Callers that need a named code can test with
                // Enum.IsDefined. When DeviceError is null, there is no number to parse and
                // Enum.Parse throws ArgumentException.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
            }
        }

        /// <summary>
        /// Gets 'DeviceError'.
        /// </summary>
        public int? DeviceError
        {
            get
            {
                int var;
                if (this.TryGetValue("DeviceError", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Values of 'DeviceState'.
        /// </summary>
        public enum DeviceStateOptions : int
        {
            /// <summary>
            /// StartUp is -1, so the state code is signed. Enum.Parse reads "-1" and maps it to
            /// StartUp.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4
        }

        /// <summary>
        /// Gets 'DeviceState' as an option value.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // Uses the same string round trip as DeviceError_Enum: 2 becomes "2" and then
                // Operational. An undefined code such as 9 comes back as an unnamed value, and a
                // null DeviceState makes Enum.Parse throw.
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
            }
        }

        /// <summary>
        /// Gets 'DeviceState'.
        /// </summary>
        public int? DeviceState
        {
            get
            {
                int var;
                if (this.TryGetValue("DeviceState", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'CurrentLimit'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CurrentLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // CurrentLimit and MaximumSlope come back as Quantity objects, and a failed lookup
                // gives null rather than an empty Quantity.
                if (this.TryGetValue("CurrentLimit", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'MaximumSlope'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity MaximumSlope
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("MaximumSlope", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'PIDGain'.
        /// </summary>
        public double? PIDGain
        {
            get
            {
                double var;
                // The PID parameters are returned as double? rather than Quantity. A missing one
                // is null, so a caller must pick its own fallback before doing arithmetic with it.
                if (this.TryGetValue("PIDGain", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'PIDITimeConst'.
        /// </summary>
        public double? PIDITimeConst
        {
            get
            {
                double var;
                if (this.TryGetValue("PIDITimeConst", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'PIDDTimeConst'.
        /// </summary>
        public double? PIDDTimeConst
        {
            get
            {
                double var;
                if (this.TryGetValue("PIDDTimeConst", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'PIDDFilterTimeConst'.
        /// </summary>
        public double? PIDDFilterTimeConst
        {
            get
            {
                double var;
                // The derivative filter constant is stored under its own key, separate from
                // PIDDTimeConst. Either one can be absent while the other is present.
                if (this.TryGetValue("PIDDFilterTimeConst", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'TemperatureErrorLimit'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureErrorLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("TemperatureErrorLimit", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'IntegratorOutputLimit'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity IntegratorOutputLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("IntegratorOutputLimit", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'OutputLimit'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OutputLimit
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // OutputLimit follows the same rule as every other getter here and returns null
                // rather than a default when the key is not found.
                if (this.TryGetValue("OutputLimit", out var))
                {
                    return var;
                }
                return null;
            }
        }

        #endregion
    }
}
