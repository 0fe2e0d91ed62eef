/*
 * Exposes a drive module's values as typed read-only properties over the store inherited from
 * DynamicModule, including the safety parameters SafeMoveDetectionLevel, SafeMoveRetractDistance,
 * SafeMoveVelocity and SpringForce. Each property asks TryGetValue for the key equal to its own
 * name via nameof and yields null when nothing of that type is stored, so a rename changes which
 * key is read. DeviceError_Enum and DeviceState_Enum convert the raw integer properties into named
 * enums. When the integer is absent, they fall back to None and StartUp. The DriverModelObject
 * attribute and TypeName both carry the DriveZLsiRsiDescription name.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Provides control, service, and diagnosis functionality for a drive.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Modules, "DriveZLsiRsiDescription")]
    internal class DriveZLsiRsi : DynamicModule
    {
        /// <summary>
        /// The constructor is internal and has no body, so construction is limited to this
        /// assembly. All values come from the inherited DynamicModule store through TryGetValue,
        /// not from fields on this class.
        /// </summary>
        internal DriveZLsiRsi()
        {
        }

        /// <summary>
        /// Returns the same literal that the DriverModelObject attribute above is given. It is kept
        /// as its own string, so a change to either one has to be copied to the other.
        /// </summary>
        public static string TypeName => @"DriveZLsiRsiDescription";

        /// <summary>
        /// Reads the class's own DriverModelObject attribute through reflection on every access,
        /// with inherit set to false so a base-class attribute is ignored. The [0] index assumes
        /// the attribute is present; without it, the array access throws.
        /// </summary>
        private static DriverModelObjectAttribute Metadata =>
            typeof(DriveZLsiRsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as
                DriverModelObjectAttribute;

        /// <summary>
        /// Map containing various data that can be accessed cyclically.
        /// </summary>
        public int? DeviceWriteMapId => TryGetValue(nameof(DeviceWriteMapId), out int value) ? value : (int?) null;

        /// <summary>
        /// Member values match the integers stored under DeviceError, since DeviceError_Enum maps
        /// by number.
        /// </summary>
        public enum DeviceErrorOptions
        {
            /// <summary>
            /// Numbering starts at 0 with None and rises by one per member. So
            /// BridgeVoltageOutOfRange is 5, TamaDivisionByZero is 13 and
            /// SafeTorqueOffActiveWarning is 20.
            /// </summary>
            None,
            PllNotLocked,
            ComputingTime,
            I2tLimitMotorOrDrive,
            CurrentLimitMotorOrDrive,
            BridgeVoltageOutOfRange,
            BridgeOverCurrentLimit,
            TemperatureLimit,
            VoltageOutOfRange,
            ExternalError,
            NoValidTamaCodeAvailable,
            InvalidPersistentParameters,
            TamaOutOfMemory,
            TamaDivisionByZero,
            TamaNullReference,
            TamaIndexOutOfRange,
            TamaCorruptedState,
            MonitorIsNotRunning,
            InvalidEepromData,
            EepromWriteOperationFailed,
            SafeTorqueOffActiveWarning,
            SafeTorqueOffInconsistent,
            SafeTorqueOffStartupTestFailure,
            SafeTorqueOffPulseTestFailure,
            SafeTorqueOffTemperatureLimit,
            /// <summary>
            /// Set explicitly to 128, leaving 25 through 127 without names. A code in that gap, or
            /// any other undeclared number, still parses through Enum.Parse and produces an enum
            /// value with no name.
            /// </summary>
            EncoderMagneticLevelOutOfRange = 128
        }

        /// <summary>
        /// When DeviceError is null, the ?? supplies the integer of None, which is 0, so the parse
        /// always receives a formatted integer. Null gives "0" and None, while 13 gives "13" and
        /// TamaDivisionByZero. A number with no member, such as 200, still parses and yields an
        /// unnamed value rather than an exception.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum =>
            (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions),
                (DeviceError ?? (int) DeviceErrorOptions.None).ToString());

        /// <summary>
        /// The device error.
        /// </summary>
        public int? DeviceError => TryGetValue(nameof(DeviceError), out int value) ? value : (int?) null;

        /// <summary>
        /// States whose integers are the values stored under DeviceState.
        /// </summary>
        public enum DeviceStateOptions
        {
            /// <summary>
            /// Fixing StartUp at -1 makes the rest count from zero: NotReadyToSwitchOn 0,
            /// ReadyToSwitchOn 1, Operational 2, FaultReactionActive 3 and FaultPending 4. Because
            /// StartUp is -1, it is the fallback used by DeviceState_Enum, not 0.
            /// </summary>
            StartUp = -1,
            NotReadyToSwitchOn,
            ReadyToSwitchOn,
            Operational,
            FaultReactionActive,
            FaultPending
        }

        /// <summary>
        /// A missing DeviceState defaults to StartUp through its value -1, which formats as "-1"
        /// and parses back to StartUp. A reported 3 parses to FaultReactionActive. The result is
        /// recomputed from the store on each read.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum =>
            (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions),
                (DeviceState ?? (int) DeviceStateOptions.StartUp).ToString());

        /// <summary>
        /// The device state.
        /// </summary>
        public int? DeviceState => TryGetValue(nameof(DeviceState), out int value) ? value : (int?) null;

        /// <summary>
        /// The dynamic reduction factor.
        /// </summary>
        public Quantity DynRedFactor =>
            TryGetValue(nameof(DynRedFactor), out Quantity value) ? value : null;

        /// <summary>
        /// True, if the device is calibrated; otherwise false.
        /// </summary>
        public bool? IsCalibrated => TryGetValue(nameof(IsCalibrated), out bool value) ? value : (bool?) null;

        /// <summary>
        /// True, if the device is homed; otherwise false.
        /// </summary>
        public bool? IsHomed => TryGetValue(nameof(IsHomed), out bool value) ? value : (bool?) null;
#region device parameter

        /// <summary>
        /// The actual position.
        /// </summary>
        public Quantity ActualPosition =>
            TryGetValue(nameof(ActualPosition), out Quantity value) ? value : null;

        /// <summary>
        /// The position error limit.
        /// </summary>
        public Quantity PositionErrorLimit =>
            TryGetValue(nameof(PositionErrorLimit), out Quantity value) ? value : null;

        /// <summary>
        /// The reference position.
        /// </summary>
        public Quantity ReferencePosition =>
            TryGetValue(nameof(ReferencePosition), out Quantity value) ? value : null;

        /// <summary>
        /// The encoder index position.
        /// </summary>
        public Quantity EncoderIndexPosition =>
            TryGetValue(nameof(EncoderIndexPosition), out Quantity value) ? value : null;
#endregion
#region safety module parameters

        /// <summary>
        /// The collision retraction distance.
        /// </summary>
        public Quantity CollRetrDist =>
            TryGetValue(nameof(CollRetrDist), out Quantity value) ? value : null;

        /// <summary>
        /// The collision retraction velocity.
        /// </summary>
        public Quantity CollRetrVel =>
            TryGetValue(nameof(CollRetrVel), out Quantity value) ? value : null;
#endregion
#region static parameters

        /// <summary>
        /// The axis length.
        /// </summary>
        public Quantity AxisLength =>
            TryGetValue(nameof(AxisLength), out Quantity value) ? value : null;

        /// <summary>
        /// True, if the axis limit has to be checked; otherwise false.
        /// </summary>
        public bool? CheckAxisLimit => TryGetValue(nameof(CheckAxisLimit), out bool value) ? value : (bool?) null;

        /// <summary>
        /// The maximum velocity.
        /// </summary>
        public Quantity VelocityMax =>
            TryGetValue(nameof(VelocityMax), out Quantity value) ? value : null;

        /// <summary>
        /// The maximum acceleration.
        /// </summary>
        public Quantity AccelerationMax =>
            TryGetValue(nameof(AccelerationMax), out Quantity value) ? value : null;

        /// <summary>
        /// The maximum deceleration.
        /// </summary>
        public Quantity DecelerationMax =>
            TryGetValue(nameof(DecelerationMax), out Quantity value) ? value : null;

        /// <summary>
        /// The maximum jerk.
        /// </summary>
        public Quantity JerkMax => TryGetValue(nameof(JerkMax), out Quantity value) ? value : null;

        /// <summary>
        /// The homing current for the motor.
        /// </summary>
        public Quantity HomeDetCurr =>
            TryGetValue(nameof(HomeDetCurr), out Quantity value) ? value : null;

        /// <summary>
        /// The homing velocity.
        /// </summary>
        public Quantity HomeSpd =>
            TryGetValue(nameof(HomeSpd), out Quantity value) ? value : null;

        /// <summary>
        /// The gear transmission ratio.
        /// </summary>
        public double? GearTransmissionRatio =>
            TryGetValue(nameof(GearTransmissionRatio), out double value) ? value : (double?) null;

        /// <summary>
        /// The length conversion factor.
        /// </summary>
        public double? LengthConversionFactor =>
            TryGetValue(nameof(LengthConversionFactor), out double value) ? value : (double?) null;

        /// <summary>
        /// The velocity conversion factor.
        /// </summary>
        public double? VelocityConversionFactor =>
            TryGetValue(nameof(VelocityConversionFactor), out double value) ? value : (double?) null;

        /// <summary>
        /// The acceleration conversion factor.
        /// </summary>
        public double? AccelerationConversionFactor =>
            TryGetValue(nameof(AccelerationConversionFactor), out double value) ? value : (double?) null;

        /// <summary>
        /// The jerk conversion factor.
        /// </summary>
        public double? JerkConversionFactor =>
            TryGetValue(nameof(JerkConversionFactor), out double value) ? value : (double?) null;

        /// <summary>
        /// The friction sine current amplitude.
        /// </summary>
        public Quantity FrictionSinCurrentAmplitude =>
            TryGetValue(nameof(FrictionSinCurrentAmplitude), out Quantity value) ? value : null;

        /// <summary>
        /// The friction compensation gain.
        /// </summary>
        public double? FrictionCompensationGain =>
            TryGetValue(nameof(FrictionCompensationGain), out double value) ? value : (double?) null;

        /// <summary>
        /// The teaching helper current.
        /// </summary>
        public Quantity TeachingHelperCurrent =>
            TryGetValue(nameof(TeachingHelperCurrent), out Quantity value) ? value : null;

        /// <summary>
        /// The index to edge tolerance.
        /// </summary>
        public Quantity IdxToEdgeTol =>
            TryGetValue(nameof(IdxToEdgeTol), out Quantity value) ? value : null;

        /// <summary>
        /// The upper axis limit.
        /// </summary>
        public Quantity UpperAxisLimit =>
            TryGetValue(nameof(UpperAxisLimit), out Quantity value) ? value : null;

        /// <summary>
        /// The lower axis limit.
        /// </summary>
        public Quantity LowerAxisLimit =>
            TryGetValue(nameof(LowerAxisLimit), out Quantity value) ? value : null;
#endregion
#region safety module parameters

        /// <summary>
        /// The safe move detection level.
        /// </summary>
        public Quantity SafeMoveDetectionLevel =>
            TryGetValue(nameof(SafeMoveDetectionLevel), out Quantity value) ? value : null;

        /// <summary>
        /// The safe move retract distance.
        /// </summary>
        public Quantity SafeMoveRetractDistance =>
            TryGetValue(nameof(SafeMoveRetractDistance), out Quantity value) ? value : null;

        /// <summary>
        /// The safe move velocity.
        /// </summary>
        public Quantity SafeMoveVelocity =>
            TryGetValue(nameof(SafeMoveVelocity), out Quantity value) ? value : null;

        /// <summary>
        /// The spring force.
        /// </summary>
        public Quantity SpringForce =>
            TryGetValue(nameof(SpringForce), out Quantity value) ? value : null;
#endregion
    }
}
