/*
 * Holds the drive side of the heated stirrer: its motion conversion factors, homing and
 * calibration flags, position, and device status codes. Each value is read by one getter from the
 * DynamicModule base's named store. Every getter returns null when TryGetValue reports failure.
 * DeviceError and DeviceState also have _Enum forms that parse the integer code into an option
 * value. The class and its constructor are internal, so only code inside this assembly can name or
 * create it.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's name string and the literal TypeName returns must be kept equal by hand.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "HeatexStirrerDriveDescription")]
    internal class HeatexStirrerDrive : DynamicModule
    {
        #region constructors

        /// <summary>
        /// There is nothing to initialise, because every value comes from the base's store.
        /// </summary>
        internal HeatexStirrerDrive()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            get { return "HeatexStirrerDriveDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Takes the first DriverModelObject attribute declared directly on this class. It
                // exists because the attribute is applied once above.
                return typeof(HeatexStirrerDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        #endregion
        #region properties
        /// <summary>
        /// Gets 'DeviceWriteMapId'.
        /// </summary>
        public int? DeviceWriteMapId
        {
            get
            {
                int var;
                // A failed lookup returns null, not 0, so 0 can still be a valid map id.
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
            /// This option list stops at 130, so codes 131 and 132 have no named member here.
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
            /// Codes 128 to 130 form a separate block above the 0 to 24 range. Values between 25
            /// and 127 have no name.
            /// </summary>
            HalfbridgeDefect = 128,
            TempSensDefect = 129,
            HeaterCartridgeDefect = 130
        }

        /// <summary>
        /// Gets 'DeviceError' as an option value.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // Parses the decimal string of DeviceError, so 129 gives TempSensDefect. A code
                // such as 131, which has no member in this list, comes back as the unnamed value
                // (DeviceErrorOptions)131 rather than throwing. A null DeviceError leaves nothing
                // numeric to parse, so Enum.Parse throws ArgumentException.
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
            /// StartUp is -1, so a stored -1 parses to StartUp. Codes above 4 parse to unnamed
            /// values.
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
                // Uses the same round trip as DeviceError_Enum: 3 becomes "3" and then
                // FaultReactionActive, and a null DeviceState makes Enum.Parse throw.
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
        /// Gets 'DynRedFactor'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity DynRedFactor
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                if (this.TryGetValue("DynRedFactor", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'IsCalibrated'.
        /// </summary>
        public bool? IsCalibrated
        {
            get
            {
                bool var;
                // IsCalibrated and IsHomed are bool?, so an absent flag is null, which is distinct
                // from false.
                if (this.TryGetValue("IsCalibrated", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'IsHomed'.
        /// </summary>
        public bool? IsHomed
        {
            get
            {
                bool var;
                if (this.TryGetValue("IsHomed", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'ActualPosition'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.Quantity ActualPosition
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.Quantity var;
                // ActualPosition is a Quantity object and is null when the lookup fails.
                if (this.TryGetValue("ActualPosition", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'GearTransmissionRatio'.
        /// </summary>
        public double? GearTransmissionRatio
        {
            get
            {
                double var;
                // The conversion factors are bare doubles. A failed lookup returns null rather
                // than 1 or 0, so callers must choose their own fallback before using a factor in
                // arithmetic.
                if (this.TryGetValue("GearTransmissionRatio", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'LengthConversionFactor'.
        /// </summary>
        public double? LengthConversionFactor
        {
            get
            {
                double var;
                if (this.TryGetValue("LengthConversionFactor", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'VelocityConversionFactor'.
        /// </summary>
        public double? VelocityConversionFactor
        {
            get
            {
                double var;
                if (this.TryGetValue("VelocityConversionFactor", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'AccelerationConversionFactor'.
        /// </summary>
        public double? AccelerationConversionFactor
        {
            get
            {
                double var;
                // This is the last getter, and it keeps the same null-on-failure rule as the
                // others.
                if (this.TryGetValue("AccelerationConversionFactor", out var))
                {
                    return var;
                }
                return null;
            }
        }

        #endregion
    }
}
