using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The name given here must match TypeName, because the attribute and the property each carry
    /// the module type string separately.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "OcInjectorDescription")]
    public class OcInjector : DynamicModule, IInjector
    {
        /// <summary>
        /// The constructor is internal, so instances are created only inside this assembly.
        /// </summary>
        internal OcInjector()
        {
        }

        /// <summary>
        /// This returns the same string as the attribute above. Change both together.
        /// </summary>
        public static string TypeName { get { return "OcInjectorDescription"; } }

        /// <summary>
        /// This property reflects over the class on every call. Index 0 always exists because the
        /// attribute is declared on this class with inherit set to false.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(OcInjector).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// Syringe type like Arrow or OC. It will be used for shadow calculation in ONE script
        /// </summary>
        public String Type
        {
            // This is returned as free text with no validation. It is null when not set.
            get
            {
                String value;
                if (TryGetValue<String>("Type", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Maximum index for module definition
        /// </summary>
        public Int32? MaxIndex
        {
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("MaxIndex", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The write mapping id if the device has support for the Device Write Protocol
        /// </summary>
        public Int32? DeviceWriteMapId
        {
            // A null result means the key is absent, so code that writes to the device must check
            // for null before using the id.
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("DeviceWriteMapId", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// The numeric values must match the codes read into DeviceError, because DeviceError_Enum
        /// converts by name through the number's text. The gap between 24 and 128 is intentional in
        /// the numbering, and codes in it have no named member.
        /// </summary>
        public enum DeviceErrorOptions
        {
        /// <summary>
        /// No Error
        /// </summary>
            None = 0,
        /// <summary>
        /// PLL-Clock-multiplier is not locked
        /// </summary>
            PllNotLocked = 1,
        /// <summary>
        /// Computing capacity exceeded
        /// </summary>
            ComputingTime = 2,
        /// <summary>
        /// I2t limit of motor or drive exceeded
        /// </summary>
            I2tLimitMotorOrDrive = 3,
        /// <summary>
        /// Current limit of motor or drive exceeded
        /// </summary>
            CurrentLimitMotorOrDrive = 4,
        /// <summary>
        /// Half-bridge voltage out of range
        /// </summary>
            BridgeVoltageOutOfRange = 5,
        /// <summary>
        /// Half-bridge overcurrent limit exceeded
        /// </summary>
            BridgeOverCurrentLimit = 6,
        /// <summary>
        /// Upper temperature limit exceeded
        /// </summary>
            TemperatureLimit = 7,
        /// <summary>
        /// Supply voltage out of range
        /// </summary>
            VoltageOutOfRange = 8,
        /// <summary>
        /// External device error detected in safety controller
        /// </summary>
            ExternalError = 9,
        /// <summary>
        /// No valid TaMa code available in non-volatile memory
        /// </summary>
            NoValidTamaCodeAvailable = 10,
        /// <summary>
        /// Hardware ressource for parameter storage not available
        /// </summary>
            InvalidPersistentParameters = 11,
        /// <summary>
        /// TaMa out of memory
        /// </summary>
            TamaOutOfMemory = 12,
        /// <summary>
        /// TaMa runtime exception - division by zero
        /// </summary>
            TamaDivisionByZero = 13,
        /// <summary>
        /// TaMa runtime exception - object reference not set to an instance of an object
        /// </summary>
            TamaNullReference = 14,
        /// <summary>
        /// TaMa runtime exception - index was outside the bounds of the array
        /// </summary>
            TamaIndexOutOfRange = 15,
        /// <summary>
        /// TaMa runtime exception - internal error
        /// </summary>
            TamaCorruptedState = 16,
        /// <summary>
        /// The motor control task monitor is not running anymore (watchdog test)
        /// </summary>
            MonitorIsNotRunning = 17,
        /// <summary>
        /// Checksum not consistent with mapping table
        /// </summary>
            InvalidEepromData = 18,
        /// <summary>
        /// Writing file to internal EEPROM not possible
        /// </summary>
            EepromWriteOperationFailed = 19,
        /// <summary>
        /// Warning: Safe Torque Off is active
        /// </summary>
            SafeTorqueOffActiveWarning = 20,
        /// <summary>
        /// Safe Torque Off inconsistency
        /// </summary>
            SafeTorqueOffInconsistent = 21,
        /// <summary>
        /// Startup test for Safe Torque Off failed
        /// </summary>
            SafeTorqueOffStartupTestFailure = 22,
        /// <summary>
        /// Pulse test for Safe Torque Off failed
        /// </summary>
            SafeTorqueOffPulseTestFailure = 23,
        /// <summary>
        /// Temperature limit exceeded for Safe Torque Off
        /// </summary>
            SafeTorqueOffTemperatureLimit = 24,
        /// <summary>
        /// Short circuit in bridge
        /// </summary>
            HalfbridgeDefect = 128,
        /// <summary>
        /// Temperature sensor error or temperature range exceeded
        /// </summary>
            TempSensDefect = 129,
        /// <summary>
        /// Heater element shorted or not available
        /// </summary>
            HeaterCartridgeDefect = 130,
        /// <summary>
        /// Toothed belt is broken
        /// </summary>
            DriveBeltError = 131,
        /// <summary>
        /// Maximum stepper-IC - temperature exceeded
        /// </summary>
            StepperIcTempLimit = 132
        }


        /// <summary>
        /// The <see cref="DeviceError"></see> as enum.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            // When DeviceError is not set, the text passed to Enum.Parse is not a number and
            // Enum.Parse throws, so check DeviceError for null first.
            get
            {
                // A number with no named member still parses and casts. For example, 200 becomes
                // (DeviceErrorOptions)200 rather than an error, so compare against named values
                // instead of assuming the value is defined.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
            }
        }

        /// <summary>
        /// Error number of injector
        /// </summary>
        public Int32? DeviceError
        {
            // This returns the raw error number, or null when the key is absent. DeviceError_Enum
            // depends on it.
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("DeviceError", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// StartUp is -1, so a value of 0 means NotReadyToSwitchOn, not "unset". An unset state is
        /// represented only by DeviceState being null.
        /// </summary>
        public enum DeviceStateOptions
        {
        /// <summary>
        /// Communication controller is starting up
        /// The firmware is started and available.
        /// The state is reached after executing the power up procedure.              
        /// </summary>
            StartUp = -1,
        /// <summary>
        /// Operation disabled, Drivers controlled by FW are not active, Except motor is locked by an active brake.
        /// The state is reached after executing the power up procedure after having received the Device Enable command or after a successful fault recovery (device reset)
        /// </summary>
            NotReadyToSwitchOn = 0,
        /// <summary>
        /// Stepper motors: Powerbridges are switched ON in softstart mode. A holding current will flow. Power stage is switched on.
        /// DC motors: Drivers are active, control loops are idle.
        /// The state is reached after execution of the preparations in the NOT_READY_TO_SWITCH_ON state                                                             
        /// </summary>
            ReadyToSwitchOn = 1,
        /// <summary>
        /// All driver functions are active e.g. current control loops.
        /// This state is reached after execution of the activation in the READY_TO_SWITCH_ON state
        /// </summary>
            Operational = 2,
        /// <summary>
        /// A non-recoverable internal error or an externally initiated error is present. 
        /// The fault reaction has started and FAULT_PENDING state will be left at the end of the fault reaction execution.
        /// </summary>
            FaultReactionActive = 3,
        /// <summary>
        /// A non-recoverable internal error or an externally initiated error is present. 
        /// Device will be switched off as soon as fault reaction is completed. A fault recovery is initiated via Device Reset command
        /// </summary>
            FaultPending = 4
        }


        /// <summary>
        /// The <see cref="DeviceState"></see> as enum.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            // When DeviceState is not set, the text passed to Enum.Parse is not a number and
            // Enum.Parse throws. A number outside the listed states, such as 7, still casts to an
            // undefined member.
            get
            {
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
            }
        }

        /// <summary>
        /// State-machine State of injector
        /// </summary>
        public Int32? DeviceState
        {
            // This returns the raw state number, or null when the key is absent. DeviceState_Enum
            // depends on it.
            get
            {
                Int32 value;
                if (TryGetValue<Int32>("DeviceState", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Dynamic reduction factor is set if antifogging is set - supported by OC Injector
        /// </summary>
        public Double? DynRedFactor
        {
            // A null result means the factor is not configured. It is distinct from 0.0, which is
            // a real stored value.
            get
            {
                Double value;
                if (TryGetValue<Double>("DynRedFactor", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Return if axis is already initialized
        /// </summary>
        public Boolean? IsHomed
        {
            // A null result means the homed status was not reported. Do not treat it as false.
            get
            {
                Boolean value;
                if (TryGetValue<Boolean>("IsHomed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Current position
        /// </summary>
        public Quantity ActualPosition
        {
            // This holds the position last stored in the module values, returned as a Quantity
            // with its stored unit.
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("ActualPosition", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Set Homing direction
        /// </summary>
        public Boolean? HomingDirection
        {
            // This is a tri-state value: true, false, or null when the key is not set.
            get
            {
                Boolean value;
                if (TryGetValue<Boolean>("HomingDirection", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// If true finding the reference position, the old reference position will be reset
        /// </summary>
        public Boolean? HomingPosition
        {
            // This is a tri-state value. Null means the key is absent, not that the reset is
            // disabled.
            get
            {
                Boolean value;
                if (TryGetValue<Boolean>("HomingPosition", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// If true the arm is already opened
        /// </summary>
        public Boolean? Opened
        {
            // This is a tri-state value. Null means the open state is unknown.
            get
            {
                Boolean value;
                if (TryGetValue<Boolean>("Opened", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Calibration factor U[:1] - needed for syringe control (Mechanical gearbox ratio)
        /// </summary>
        public Double? GearTransmissionRatio
        {
            // This and the three conversion factors below are plain doubles with no unit attached.
            // Callers apply the units named in each summary themselves.
            get
            {
                Double value;
                if (TryGetValue<Double>("GearTransmissionRatio", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Calibration factor K_Len[steps/m] - needed for syringe control
        /// </summary>
        public Double? LengthConversionFactor
        {
            // For example, with a factor of 100000 steps per metre, a 0.01 m travel is 1000 steps.
            // Null means no factor is configured, so no conversion is possible.
            get
            {
                Double value;
                if (TryGetValue<Double>("LengthConversionFactor", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Calibration factor K_Vel[(steps/ Tvel)/(m/s)] - needed for syringe control
        /// </summary>
        public Double? VelocityConversionFactor
        {
            // Null means the factor is not configured. Do not substitute 0, because that would
            // scale every velocity to zero.
            get
            {
                Double value;
                if (TryGetValue<Double>("VelocityConversionFactor", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Calibration factor K_Acc[(steps/ T_acc)/(m/ s²)] - needed for syringe control
        /// </summary>
        public Double? AccelerationConversionFactor
        {
            // Null means the factor is not configured. Do not substitute 0, because that would
            // scale every acceleration to zero.
            get
            {
                Double value;
                if (TryGetValue<Double>("AccelerationConversionFactor", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Each speed getter below returns null when its key is not set. There is no shared default
        /// between them.
        /// </summary>
        public Quantity HomeSpd
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("HomeSpd", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity OpenSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("OpenSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity CloseSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("CloseSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PenetrationSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity DepenetrationSpeed
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("DepenetrationSpeed", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("DefNdlPenetrDepth", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("MaxNdlPenetrDepth", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// This is read independently of the penetration depths, and no adjustment is applied to
        /// the value here.
        /// </summary>
        public Quantity MagnetOffset
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("MagnetOffset", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity ZTolerance
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("ZTolerance", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        public Quantity PositionTolerance
        {
            get
            {
                Quantity value;
                if (TryGetValue<Quantity>("PositionTolerance", out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
