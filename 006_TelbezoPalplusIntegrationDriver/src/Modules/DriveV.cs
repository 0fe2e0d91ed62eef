namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    /// <summary>
    /// A V-Axis drive.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DriveVDescription")]
    internal class DriveV : DynamicModule {

        /// <summary>
        /// Instances are only created inside this assembly; the properties below read named values
        /// through TryGetValue on the dynamic module.
        /// </summary>
        internal DriveV() {
        }

        /// <summary>
        /// Must stay equal to the name passed to the DriverModelObject attribute on this class,
        /// because both identify the same module description.
        /// </summary>
        public static string TypeName {
            get { return "DriveVDescription"; }
        }

        /// <summary>
        /// Reads the DriverModelObject attribute declared on this class. Indexing [0] throws
        /// IndexOutOfRangeException if the attribute is ever removed, and "as" gives null if
        /// another attribute type ends up first.
        /// </summary>
        private static DriverModelObjectAttribute Metadata {
            get { return typeof(DriveV).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Bitmask to signal the mount process from device's view.
        /// </summary>
        public System.Int32? DeviceWriteMapId {
            // Returns null when the module holds no "DeviceWriteMapId" value of type Int32, so
            // callers can tell "not reported" apart from a zero mask.
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceWriteMapId", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Not all device-specific error codes will be explained here, but rather in the respective device's RIP.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum {
            // Parses the decimal text of DeviceError. A numeric string that is not a declared
            // member still parses, so 42 comes back as (DeviceErrorOptions)42 rather than
            // throwing. If DeviceError is null, the nullable's ToString gives no digits and
            // Enum.Parse throws ArgumentException. Check DeviceError.HasValue before reading this
            // property.
            get { return ((DeviceErrorOptions)(Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()))); }
        }
        /// <summary>
        /// This is the raw code behind DeviceError_Enum. It is null when the module has no Int32
        /// value under "DeviceError".
        /// </summary>
        public System.Int32? DeviceError {
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceError", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Generic state compliant with CiA 402
        /// </summary>
        public DeviceStateOptions DeviceState_Enum {
            // Same conversion as DeviceError_Enum. A missing DeviceState makes Enum.Parse throw,
            // and an undeclared number such as 7 is returned as an unnamed enum value.
            get { return ((DeviceStateOptions)(Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()))); }
        }
        /// <summary>
        /// Raw state code, which can be -1 (StartUp). It is null when "DeviceState" is absent or
        /// not an Int32.
        /// </summary>
        public System.Int32? DeviceState {
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceState", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Divides logical velocity by the enable and disable ramp duration of the drive if enabled.
        /// 
        /// The result is to be understood as an acceleration rate in <Quantity.Unit> per second [<Quantity.Unit> / s]. Disabling the drive after ten seconds will result in the drive reaching zero speed after ten seconds (e.g. if the enable/disable ramp is set to 10 m/s, ramping from 0 to -10 m/s would take ten seconds).
        /// </summary>
        public Quantity DynRedFactor {
            // Quantity is a reference type, so a missing value comes back as plain null rather
            // than a zero quantity.
            get {
                Quantity value;
                if (TryGetValue<Quantity>("DynRedFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// true if the drive is calibrated. If the drive is not calibrated the method 'Calibrate()' must be invoked.
        /// </summary>
        public System.Boolean? IsCalibrated {
            // Null means the flag is not available. It does not mean the drive is uncalibrated, so
            // do not treat null as false without deciding that on purpose.
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("IsCalibrated", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// true if the drive is homed. If the drive is not homed the method 'Home()' must be invoked.
        /// </summary>
        public System.Boolean? IsHomed {
            // Null means the homed flag is unknown. Callers that require homing must handle null
            // separately from false.
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("IsHomed", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Axis actual position
        /// </summary>
        public Quantity ActualPosition {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ActualPosition", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum position error between command position and actual position.
        /// </summary>
        public Quantity PositionErrorLimit {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("PositionErrorLimit", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Specifies the desired axis reference position.
        /// 
        /// This must be specified in absolute terms relative to the absolute zero position
        /// (even if the corresponding axis uses relative encoders).
        /// </summary>
        public Quantity ReferencePosition {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ReferencePosition", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Specifies the absolute axis position at the position of the encoder index in absolute terms.
        /// 
        /// When homing a relative encoder-based axis the encoder position is set to that value. When homing an
        /// absolute encoder (positions must not wrap) or a stepper axis using
        /// expectedIndexPosition, the resulting position of the axis is the sum of
        /// encoderIndexPosition and the increment of the axis during the homing process .
        /// 
        /// When mounting a stepper axis the resulting absolute position will be the sum of
        /// encoderIndexPosition and the increment of the axis during the mounting process.
        /// 
        /// This property is necessary in order to account for differences in central zero positions, either due to a fixed offset between
        /// it and the reference switch of the axis or in the case of rotational axes due to differing initial values for the encoder.
        /// 
        /// Example for relative encoder based axis:
        /// When requesting a home to 0.0 mm, the actual position is set to
        /// encoderIndexPosition.
        /// 
        /// Example for absolute encoder based axis:
        /// When requesting a home with the encoder index at 0.0 mm and the expected encoder index at 10.0 mm then the resulting
        /// absolute axis position of the axis will be +10.0 mm and a mount the results in -10.0 mm.
        /// </summary>
        public Quantity EncoderIndexPosition {
            // Worked case from the summary: with the encoder index at 0.0 mm and the expected
            // index at 10.0 mm, homing gives +10.0 mm and a mount gives -10.0 mm.
            get {
                Quantity value;
                if (TryGetValue<Quantity>("EncoderIndexPosition", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Collection retractation distance, used during the axis unload movement
        /// </summary>
        public Quantity CollRetrDist {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("CollRetrDist", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Collection retractation velocity, used for the axis unload movement
        /// 
        /// used during the axis unload movement
        /// </summary>
        public Quantity CollRetrVel {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("CollRetrVel", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximal permissible travel interval of the axis which strongly depends on actuator element and is required to
        /// compute absolute actuator positions.
        /// </summary>
        public Quantity AxisLength {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("AxisLength", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// It is used to check for the axis movement limits
        /// </summary>
        public System.Boolean? CheckAxisLimit {
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("CheckAxisLimit", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible axis velocity.
        /// 
        /// Although both the logical and physical representations are 32 bit signed integers there are physical constraints
        /// caused by limitations of the axis and/or the drive which are task specific (nominal velocity,velocity at which a
        /// given acceleration can be achieved).
        /// </summary>
        public Quantity VelocityMax {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("VelocityMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible acceleration of the axis. In response to an higher acceleration than accelerationMax the axis module shall limit the acceleration step-by-step to alerationMax causing the axis to deviate from the planned trajectory.
        /// </summary>
        public Quantity AccelerationMax {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("AccelerationMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible deceleration of the axis.
        /// </summary>
        public Quantity DecelerationMax {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("DecelerationMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum permissible jerk / change rate of the axis.
        /// 
        /// A axis module has to enforce this jerk. Setting jerkMax to
        /// physical no limit value (zero) result in deactivating jerk limiter.
        /// </summary>
        public Quantity JerkMax {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("JerkMax", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Current level at which the borders to the wafer rack are detected.
        /// </summary>
        public Quantity HomeDetCurr {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("HomeDetCurr", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Speed at which the motor moves when the reference is approached after the maximum current has been
        /// reached during the initial movement.
        /// 
        /// Ramping to/from the homeSpd is still determined by the jerk, acceleration and deceleration values configured. This parameter is taken over by the current trajectory target end speed, if the axis is moving when the reference move starts, or by the current trajectory start speed, otherwise.
        /// </summary>
        public Quantity HomeSpd {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("HomeSpd", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Gear transmission ratio (gearDividend/gearDivisor) required to convert motor movements into axis movements.
        /// </summary>
        public System.Double? GearTransmissionRatio {
            // Plain double rather than Quantity because the ratio has no unit. For example,
            // gearDividend 3 over gearDivisor 1 gives 3.0.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("GearTransmissionRatio", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Length conversion factor (actuator physical units / axis physical units) required to convert physical actuator movements into axis
        /// physical units (e.g mechanical axis moves 5 mm for one revolution of the motor shaft).
        /// </summary>
        public System.Double? LengthConversionFactor {
            // A dimensionless factor. Using the summary's example, 5 mm of axis travel per motor
            // revolution gives 5.0.
            get {
                System.Double value;
                if (TryGetValue<System.Double>("LengthConversionFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Velocity conversion factor (actuator physical unit/axis physical unit) required to convert physical actuator
        /// velocities into axis physical velocities.
        /// </summary>
        public System.Double? VelocityConversionFactor {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("VelocityConversionFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Acceleration conversion factor (actuator physical unit/axis physical unit) required to convert physical actuator
        /// accelerations into axis physical accelerations.
        /// </summary>
        public System.Double? AccelerationConversionFactor {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("AccelerationConversionFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Jerk conversion factor (actuator physical unit/axis physical unit) required to convert physical actuator jerks
        /// into axis physical jerks.
        /// </summary>
        public System.Double? JerkConversionFactor {
            get {
                System.Double value;
                if (TryGetValue<System.Double>("JerkConversionFactor", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Is the range inside the IDX edges where a calibration with the outer edge is possible.
        /// 
        /// If the IDX can not be detected at the calculated position then the axis
        /// will begin to move away from the edge until the IDX can be measured.
        /// </summary>
        public Quantity IdxToEdgeTol {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("IdxToEdgeTol", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Axis position where the encoder has the index position when the magnet is mounted, in terms of the actuator.
        /// 
        /// This property is necessary in order to account for the linear device which can have several index positions at different axis positions.
        /// </summary>
        public Quantity EncoderIndexPositionMounted {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("EncoderIndexPositionMounted", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Axis position where the encoder has the index position when the magnet is unmounted, in terms of the actuator.
        /// </summary>
        public Quantity EncoderIndexPositionUnmounted {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("EncoderIndexPositionUnmounted", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Maximum axis command position (soft limit).
        /// </summary>
        public Quantity UpperAxisLimit {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("UpperAxisLimit", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Minimum axis command position (soft limit).
        /// </summary>
        public Quantity LowerAxisLimit {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("LowerAxisLimit", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Current force to use in a mounting movement.
        /// </summary>
        public Quantity ImpactForce {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ImpactForce", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Boost current force to apply when a mounting current limit is reached
        /// </summary>
        public Quantity ImpactBoost {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ImpactBoost", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Duration during which to apply the force increase when a mounting current limit is reached
        /// </summary>
        public Quantity ImpactBoostTime {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("ImpactBoostTime", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Member values mirror the Int32 codes in DeviceError. Codes 25 to 127 are not declared;
        /// 128 is specific to this drive and has a different meaning in
        /// BarcodeScanner.DeviceErrorOptions.
        /// </summary>
        public enum DeviceErrorOptions {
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
            EncoderMagneticLevelOutOfRange = 128,
        }
        
        /// <summary>
        /// Values mirror DeviceState codes. StartUp is -1, so an unset enum field defaults to
        /// NotReadyToSwitchOn (0), not StartUp.
        /// </summary>
        public enum DeviceStateOptions {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
    }
}
