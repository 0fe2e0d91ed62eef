/*
 * Exposes a vortex mixer module's stored settings and readings as read-only properties. Each
 * property looks up one fixed key through the inherited TryGetValue and returns null when that
 * lookup reports false. DeviceError and DeviceState also have _Enum companions that parse the raw
 * int into nested enums. Several key names match Agitator's, but this class has no temperature or
 * per-position properties, and some shared names differ in type or enum members.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's string and TypeName both hold "VortexMixerDescription" and must be kept
    /// equal.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.ModuleType, "VortexMixerDescription")]
    public class VortexMixer : DynamicModule, ITeachTarget, IVialContainer, IObjectContainer, IMoveTarget, IRotator, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// Being internal, the constructor keeps code outside this assembly from creating instances
        /// with new.
        /// </summary>
        internal VortexMixer()
        {
        }

        public static string TypeName
        {
            get { return "VortexMixerDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(VortexMixer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// When TryGetValue reports false, the getter returns null rather than 0, so a missing
        /// MaxIndex differs from a stored 0; every value property below follows this pattern.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int value;
                return TryGetValue<int>("MaxIndex", out value) ? value : default(int?);
            }
        }

        public int? DeviceWriteMapId
        {
            get
            {
                int value;
                return TryGetValue<int>("DeviceWriteMapId", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// Parses the code's text form, so DeviceError 128 gives EncoderMagneticLevelOutOfRange
        /// here, while Agitator maps 128 to HalfbridgeDefect. A null DeviceError makes Enum.Parse
        /// throw ArgumentException.
        /// </summary>
        public VortexMixer.DeviceErrorOptions DeviceError_Enum
        {
            get { return (VortexMixer.DeviceErrorOptions)Enum.Parse(typeof(VortexMixer.DeviceErrorOptions), DeviceError.ToString()); }
        }

        public int? DeviceError
        {
            get
            {
                int value;
                return TryGetValue<int>("DeviceError", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// DeviceState -1 parses to StartUp, because Enum.Parse accepts a signed number.
        /// </summary>
        public VortexMixer.DeviceStateOptions DeviceState_Enum
        {
            get { return (VortexMixer.DeviceStateOptions)Enum.Parse(typeof(VortexMixer.DeviceStateOptions), DeviceState.ToString()); }
        }

        public int? DeviceState
        {
            get
            {
                int value;
                return TryGetValue<int>("DeviceState", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// DynRedFactor is a Quantity here, while Agitator returns a double? under the same key
        /// name.
        /// </summary>
        public Quantity DynRedFactor
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("DynRedFactor", out value) ? value : null;
            }
        }

        /// <summary>
        /// IsCalibrated and IsHomed are read under separate keys; null means the key could not be
        /// read, which differs from false.
        /// </summary>
        public bool? IsCalibrated
        {
            get
            {
                bool value;
                return TryGetValue<bool>("IsCalibrated", out value) ? value : default(bool?);
            }
        }

        public bool? IsHomed
        {
            get
            {
                bool value;
                return TryGetValue<bool>("IsHomed", out value) ? value : default(bool?);
            }
        }

        public Quantity ActualPosition
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("ActualPosition", out value) ? value : null;
            }
        }

        public Quantity HomeSpd
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("HomeSpd", out value) ? value : null;
            }
        }

        public double? GearTransmissionRatio
        {
            get
            {
                double value;
                return TryGetValue<double>("GearTransmissionRatio", out value) ? value : default(double?);
            }
        }

        /// <summary>
        /// The conversion factors are returned as stored; nothing in this class applies them to
        /// ActualPosition or HomeSpd.
        /// </summary>
        public double? LengthConversionFactor
        {
            get
            {
                double value;
                return TryGetValue<double>("LengthConversionFactor", out value) ? value : default(double?);
            }
        }

        public double? VelocityConversionFactor
        {
            get
            {
                double value;
                return TryGetValue<double>("VelocityConversionFactor", out value) ? value : default(double?);
            }
        }

        public double? AccelerationConversionFactor
        {
            get
            {
                double value;
                return TryGetValue<double>("AccelerationConversionFactor", out value) ? value : default(double?);
            }
        }

        /// <summary>
        /// Codes 0 to 24 are contiguous, and only 128 follows; the codes 129 to 132, which Agitator
        /// names, parse to unnamed values here.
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
            EncoderMagneticLevelOutOfRange = 128,
        };

        /// <summary>
        /// StartUp is -1, so default(DeviceStateOptions) is NotReadyToSwitchOn (0), not StartUp.
        /// </summary>
        public enum DeviceStateOptions
        {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        };
    }
}
