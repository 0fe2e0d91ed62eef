/*
 * Holds the heater side of the heated stirrer: temperature limits and setpoints, device status
 * codes, and calibration values for its temperature sensor. Each value is read by one getter from
 * the DynamicModule base's named store. Every getter returns null when TryGetValue reports
 * failure. DeviceError and DeviceState have _Enum forms that parse the integer code into an option
 * value. Being internal, the class is visible and constructible only within this assembly.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The name string must stay equal to the literal TypeName returns, because the two are
    /// maintained separately.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "HeatexStirrerHeaterDescription")]
    internal class HeatexStirrerHeater : DynamicModule, ICapability, IModule, IModuleReference, ITemperatureControl
    {
        #region constructors

        internal HeatexStirrerHeater()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            get { return "HeatexStirrerHeaterDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the attribute declared on this class only and takes entry [0]. That entry
                // is present because the attribute is applied once above.
                return typeof(HeatexStirrerHeater).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // Each getter asks for a key equal to its own property name and hands back null
                // when TryGetValue reports failure.
                if (this.TryGetValue("MaxTemperature", out var))
                {
                    return var;
                }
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
                // bool? gives on, off, or null when the key is not found.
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
                // A failed lookup returns null rather than 0, so 0 remains a usable map id.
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
            /// Codes 0 to 24 are contiguous and the list jumps to 128. Codes 25 to 127 have no
            /// named member.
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
            HalfbridgeDefect = 128,
            TempSensDefect = 129,
            HeaterCartridgeDefect = 130,
            /// <summary>
            /// 131 and 132 are named in this list, so they parse to DriveBeltError and
            /// StepperIcTempLimit.
            /// </summary>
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
                // Round-trips DeviceError through its decimal string, so 130 becomes "130" and
                // then HeaterCartridgeDefect. An undefined code such as 100 comes back as an
                // unnamed value rather than throwing. A null DeviceError makes Enum.Parse throw
                // ArgumentException.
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
            /// StartUp is -1, and a stored -1 parses to it.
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
                // Uses the same parse as DeviceError_Enum: 4 gives FaultPending, an undefined code
                // comes back unnamed, and a null DeviceState throws.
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
        /// Gets 'CalibrationTemperature1'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature1
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // CalibrationTemperature1 and CalibrationTemperature2 are separate keys, and each
                // may be absent on its own. Check both for null before using them together.
                if (this.TryGetValue("CalibrationTemperature1", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'CalibrationTemperature2'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity CalibrationTemperature2
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("CalibrationTemperature2", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'TemperatureSensorOffset'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity TemperatureSensorOffset
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // TemperatureSensorOffset is a Quantity, while TemperatureSensorGain below is a
                // plain double. Both return null when not found.
                if (this.TryGetValue("TemperatureSensorOffset", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'TemperatureSensorGain'.
        /// </summary>
        public double? TemperatureSensorGain
        {
            get
            {
                double var;
                // This is the last getter, and it returns null when the lookup fails, as the
                // others do.
                if (this.TryGetValue("TemperatureSensorGain", out var))
                {
                    return var;
                }
                return null;
            }
        }

        #endregion
    }
}
