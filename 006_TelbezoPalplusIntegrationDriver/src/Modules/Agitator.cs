/*
 * Exposes an agitator module's stored settings and readings as typed, read-only properties. Each
 * value property asks the inherited TryGetValue for one fixed string key and returns null when
 * that lookup reports false, so a missing value can be told apart from 0 or false. Fields stored
 * as integer codes also have an _Enum companion that turns the nullable int into one of the nested
 * enums through Enum.Parse. The class holds no fields of its own, and no call order is required
 * among the getters.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's string and TypeName below hold the same literal, "AgitatorDescription";
    /// changing one without the other puts the reflected metadata and the static name out of step.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.ModuleType, "AgitatorDescription")]
    public class Agitator : DynamicModule, IAgitator, IRotator, ITeachTarget, IIncubator, IVialContainer, IObjectContainer, IMoveTarget, ITemperatureControl, IModule, IModuleReference, ICapability
    {
        /// <summary>
        /// Being internal, the constructor keeps code outside this assembly from creating instances
        /// with new.
        /// </summary>
        internal Agitator()
        {
        }

        /// <summary>
        /// Returns a constant instead of reading Metadata, so no reflection is involved; it must
        /// stay equal to the attribute argument on the class.
        /// </summary>
        public static string TypeName
        {
            get { return "AgitatorDescription"; }
        }

        /// <summary>
        /// Reads the class's DriverModelObjectAttribute by reflection on every access, skipping
        /// inherited attributes (false) and taking the first match; if the attribute were removed,
        /// the [0] index would throw IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(Agitator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        /// <summary>
        /// The same getter pattern is used by every value property: when TryGetValue reports false,
        /// the property returns null rather than 0, so a missing MaxIndex differs from a stored 0.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int value;
                return TryGetValue<int>("MaxIndex", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// Reference-typed values such as Quantity come back as plain null when the key cannot be
        /// read, so no nullable wrapper is needed.
        /// </summary>
        public Quantity MaxTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("MaxTemperature", out value) ? value : null;
            }
        }

        public Quantity MinTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("MinTemperature", out value) ? value : null;
            }
        }

        public Quantity StandbyTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("StandbyTemperature", out value) ? value : null;
            }
        }

        public Quantity TemperatureSetpoint
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("TemperatureSetpoint", out value) ? value : null;
            }
        }

        /// <summary>
        /// A null here means the key could not be read, while false is a stored value; a caller
        /// testing == true treats both the same.
        /// </summary>
        public bool? StandbyTempControl
        {
            get
            {
                bool value;
                return TryGetValue<bool>("StandbyTempControl", out value) ? value : default(bool?);
            }
        }

        public Quantity ActualTemperature
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("ActualTemperature", out value) ? value : null;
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
        /// Converts the raw code by formatting the int? as text and parsing it back, so DeviceError
        /// 7 becomes "7" and then TemperatureLimit. Enum.Parse accepts a number with no named
        /// member, so 40 yields an unnamed value of 40 instead of an error, while a null
        /// DeviceError makes the parse throw ArgumentException.
        /// </summary>
        public Agitator.DeviceErrorOptions DeviceError_Enum
        {
            get { return (Agitator.DeviceErrorOptions)Enum.Parse(typeof(Agitator.DeviceErrorOptions), DeviceError.ToString()); }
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
        /// Uses the same round trip as DeviceError_Enum; DeviceState -1 parses to StartUp, because
        /// Enum.Parse accepts a signed number.
        /// </summary>
        public Agitator.DeviceStateOptions DeviceState_Enum
        {
            get { return (Agitator.DeviceStateOptions)Enum.Parse(typeof(Agitator.DeviceStateOptions), DeviceState.ToString()); }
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
        /// DynRedFactor is a double? here, while VortexMixer exposes a Quantity under the same key,
        /// so code shared by both classes cannot read it as one type.
        /// </summary>
        public double? DynRedFactor
        {
            get
            {
                double value;
                return TryGetValue<double>("DynRedFactor", out value) ? value : default(double?);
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

        public int? PositionCount
        {
            get
            {
                int value;
                return TryGetValue<int>("PositionCount", out value) ? value : default(int?);
            }
        }

        public Quantity CalibrationTemperature1
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("CalibrationTemperature1", out value) ? value : null;
            }
        }

        public Quantity CalibrationTemperature2
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("CalibrationTemperature2", out value) ? value : null;
            }
        }

        public Quantity TemperatureSensorOffset
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("TemperatureSensorOffset", out value) ? value : null;
            }
        }

        /// <summary>
        /// Only the offset is a Quantity, and the gain is a bare double?; neither getter combines
        /// or converts them.
        /// </summary>
        public double? TemperatureSensorGain
        {
            get
            {
                double value;
                return TryGetValue<double>("TemperatureSensorGain", out value) ? value : default(double?);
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

        public Quantity HomeSpd
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("HomeSpd", out value) ? value : null;
            }
        }

        /// <summary>
        /// The three conversion factors are returned as stored; nothing in this class applies them
        /// to ActualPosition or HomeSpd.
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
        /// BeltState 2 parses to Warning. A null BeltState throws instead of mapping to Unknown,
        /// even though Unknown is 0.
        /// </summary>
        public Agitator.BeltStateOptions BeltState_Enum
        {
            get { return (Agitator.BeltStateOptions)Enum.Parse(typeof(Agitator.BeltStateOptions), BeltState.ToString()); }
        }

        public int? BeltState
        {
            get
            {
                int value;
                return TryGetValue<int>("BeltState", out value) ? value : default(int?);
            }
        }

        public Quantity ActualBeltSlip
        {
            get
            {
                Quantity value;
                return TryGetValue<Quantity>("ActualBeltSlip", out value) ? value : null;
            }
        }

        /// <summary>
        /// CoverPlateType 2 parses to Perforated, while 3 parses without error into an unnamed
        /// member.
        /// </summary>
        public Agitator.CoverPlateTypeOptions CoverPlateType_Enum
        {
            get { return (Agitator.CoverPlateTypeOptions)Enum.Parse(typeof(Agitator.CoverPlateTypeOptions), CoverPlateType.ToString()); }
        }

        public int? CoverPlateType
        {
            get
            {
                int value;
                return TryGetValue<int>("CoverPlateType", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// CoverPlateOpenStrategy 1 parses to OpenAlways; only 0 and 1 have names.
        /// </summary>
        public Agitator.CoverPlateOpenStrategyOptions CoverPlateOpenStrategy_Enum
        {
            get { return (Agitator.CoverPlateOpenStrategyOptions)Enum.Parse(typeof(Agitator.CoverPlateOpenStrategyOptions), CoverPlateOpenStrategy.ToString()); }
        }

        public int? CoverPlateOpenStrategy
        {
            get
            {
                int value;
                return TryGetValue<int>("CoverPlateOpenStrategy", out value) ? value : default(int?);
            }
        }

        /// <summary>
        /// Each of the six positions has three keys, PosNConfig, PosNVialType and PosNReserved. The
        /// count is fixed by these hand-written getters, and nothing ties it to PositionCount or
        /// MaxIndex.
        /// </summary>
        public string Pos1Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos1Config", out value) ? value : null;
            }
        }

        /// <summary>
        /// The vial type is returned as an IModuleReference, the same interface this class
        /// implements, and is null when the key cannot be read.
        /// </summary>
        public IModuleReference Pos1VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos1VialType", out value) ? value : null;
            }
        }

        public bool? Pos1Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos1Reserved", out value) ? value : default(bool?);
            }
        }

        public string Pos2Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos2Config", out value) ? value : null;
            }
        }

        public IModuleReference Pos2VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos2VialType", out value) ? value : null;
            }
        }

        public bool? Pos2Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos2Reserved", out value) ? value : default(bool?);
            }
        }

        public string Pos3Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos3Config", out value) ? value : null;
            }
        }

        public IModuleReference Pos3VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos3VialType", out value) ? value : null;
            }
        }

        public bool? Pos3Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos3Reserved", out value) ? value : default(bool?);
            }
        }

        public string Pos4Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos4Config", out value) ? value : null;
            }
        }

        public IModuleReference Pos4VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos4VialType", out value) ? value : null;
            }
        }

        public bool? Pos4Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos4Reserved", out value) ? value : default(bool?);
            }
        }

        public string Pos5Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos5Config", out value) ? value : null;
            }
        }

        public IModuleReference Pos5VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos5VialType", out value) ? value : null;
            }
        }

        public bool? Pos5Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos5Reserved", out value) ? value : default(bool?);
            }
        }

        public string Pos6Config
        {
            get
            {
                string value;
                return TryGetValue<string>("Pos6Config", out value) ? value : null;
            }
        }

        public IModuleReference Pos6VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue<IModuleReference>("Pos6VialType", out value) ? value : null;
            }
        }

        public bool? Pos6Reserved
        {
            get
            {
                bool value;
                return TryGetValue<bool>("Pos6Reserved", out value) ? value : default(bool?);
            }
        }

        /// <summary>
        /// Unknown is 0, so default(BeltStateOptions) is Unknown; BeltState_Enum never falls back
        /// to it for a missing value.
        /// </summary>
        public enum BeltStateOptions
        {
            Unknown = 0,
            OK = 1,
            Warning = 2,
            Error = 3,
        };

        /// <summary>
        /// Automatic is 0, which makes it the enum's default value.
        /// </summary>
        public enum CoverPlateOpenStrategyOptions
        {
            Automatic = 0,
            OpenAlways = 1,
        };

        public enum CoverPlateTypeOptions
        {
            NotSpecified = 0,
            Standard = 1,
            Perforated = 2,
        };

        /// <summary>
        /// Codes 0 to 24 are contiguous, and 128 to 132 follow after a gap, so a code from 25 to
        /// 127 parses to an unnamed value. VortexMixer gives 128 a different name, so a raw code
        /// must be parsed with the enum of the class it came from.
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
            HalfbridgeDefect = 128,
            TempSensDefect = 129,
            HeaterCartridgeDefect = 130,
            DriveBeltError = 131,
            StepperIcTempLimit = 132,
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
