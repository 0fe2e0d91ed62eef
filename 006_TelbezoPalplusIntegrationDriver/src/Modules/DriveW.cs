/*
 * Presents one drive module's stored values as typed, read-only properties. Each getter passes its
 * own property name as the key to the inherited TryGetValue. It returns the value when that lookup
 * succeeds and null when it fails, so callers must handle null for every attribute. DeviceError
 * and DeviceState also get _Enum views, which turn the stored integer into a named option by
 * formatting it as text and parsing it back. Nothing is cached, so every property read repeats the
 * TryGetValue lookup.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
 using System.Reflection;
 using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The second argument is the same literal that TypeName returns. Changing one without the
    /// other makes TypeName and the reflected Metadata disagree.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DriveWDescription")]
    internal class DriveW : DynamicModule
    {
        /// <summary>
        /// Internal and empty, so instances can only be created inside this assembly. The class
        /// declares no fields, so every value comes from the DynamicModule base.
        /// </summary>
        internal DriveW()
        {
        }

        #region Fixed values (cannot be changed)
        
        /// <summary>
        /// Static, so the identifier can be read without any DriveW instance.
        /// </summary>
        public static string TypeName
        {
            get { return "DriveWDescription"; }
        }

        /// <summary>
        /// Reads back the attribute declared above by reflection. Passing false restricts the
        /// search to attributes placed directly on DriveW. Indexing [0] throws
        /// IndexOutOfRangeException if that attribute is ever removed from the class.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(DriveW).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        #endregion
        #region Attributes

        // DeviceWriteMapId
        public int? DeviceWriteMapId
        {
            get
            {
                // m_out is used only after TryGetValue returns true. On false the getter returns
                // null instead of the out value, so a stored id of 0 stays distinct from a missing
                // one.
                int m_out;
                if (TryGetValue<int>("DeviceWriteMapId", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // DeviceError
        public enum DeviceErrorOptions
        {
        /// <summary>
        /// Codes 0 to 24 are contiguous, then the table jumps to 128. A stored 25 to 127 matches no
        /// member.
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
/// The only member above 24. A stored 128 formats as "128", and DeviceError_Enum parses that to
/// this name.
/// </summary>
EncoderMagneticLevelOutOfRange = 128
        }

        /// <summary>
        /// Missing values are handled by GetValueOrDefault instead of a HasValue branch. As a
        /// result this getter runs the DeviceError lookup once per read, while DeviceState_Enum
        /// runs its lookup twice.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // Enum.Parse accepts a numeric string even when no member has that value. For
                // example, a code of 30 comes back as (DeviceErrorOptions)30 with no error. Check
                // Enum.IsDefined before switching on names. No value reads as None.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.GetValueOrDefault().ToString());
            }
        }
        /// <summary>
        /// The raw code behind DeviceError_Enum. Read this when the exact number matters, because
        /// the enum view carries unnamed codes as bare numeric values.
        /// </summary>
        public int? DeviceError
        {
            get
            {
                int m_out;
                if (TryGetValue<int>("DeviceError", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // DeviceState
        public enum DeviceStateOptions
        {
        /// <summary>
        /// Through DeviceState_Enum, a stored -1 and a missing state look the same. Read
        /// DeviceState directly to tell them apart.
        /// </summary>
        StartUp = -1,
NotReadyToSwitchOn = 0,
ReadyToSwitchOn = 1,
Operational = 2,
FaultReactionActive = 3,
/// <summary>
/// Highest named state. A stored 5 or above parses to an unnamed value instead of raising an error.
/// </summary>
FaultPending = 4
        }

        /// <summary>
        /// The getter evaluates DeviceState twice, once for HasValue and once for ToString, so each
        /// read performs two TryGetValue lookups. The HasValue branch keeps a missing state from
        /// ever reaching Enum.Parse.
        /// </summary>
        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // The conversion goes through the decimal text of the code, for example -1 becomes
                // "-1" and then StartUp; a state not stored reads as StartUp.
                if (!DeviceState.HasValue)
                {
                    return DeviceStateOptions.StartUp;
                }
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
            }
        }
        /// <summary>
        /// null here, not -1, is what marks a state that was not stored.
        /// </summary>
        public int? DeviceState
        {
            get
            {
                int m_out;
                if (TryGetValue<int>("DeviceState", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // DynRedFactor
        public Quantity DynRedFactor
        {
            get
            {
                // The getter can return null for Quantity, so Quantity is a reference type. Unlike
                // the int?, bool? and double? getters, no nullable wrapper is needed, but callers
                // must still check for null.
                Quantity m_out;
                if (TryGetValue<Quantity>("DynRedFactor", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // IsCalibrated
        public bool? IsCalibrated
        {
            get
            {
                // bool? gives three results: true, false, and null when the lookup fails. A null
                // must not be treated as false.
                bool m_out;
                if (TryGetValue<bool>("IsCalibrated", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // IsHomed
        public bool? IsHomed
        {
            get
            {
                // Test IsHomed == true if a missing value should count as not homed. A test of !=
                // false lets null through.
                bool m_out;
                if (TryGetValue<bool>("IsHomed", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ActualPosition
        public Quantity ActualPosition
        {
            get
            {
                // No unit or range check is applied; the Quantity is passed through exactly as
                // TryGetValue produced it.
                Quantity m_out;
                if (TryGetValue<Quantity>("ActualPosition", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // PositionErrorLimit
        public Quantity PositionErrorLimit
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("PositionErrorLimit", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ReferencePosition
        public Quantity ReferencePosition
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("ReferencePosition", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // EncoderIndexPosition
        public Quantity EncoderIndexPosition
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("EncoderIndexPosition", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // CollRetrDist
        public Quantity CollRetrDist
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("CollRetrDist", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // CollRetrVel
        public Quantity CollRetrVel
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("CollRetrVel", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // AxisLength
        public Quantity AxisLength
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("AxisLength", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // CheckAxisLimit
        public bool? CheckAxisLimit
        {
            get
            {
                // Read independently of UpperAxisLimit and LowerAxisLimit. Nothing here requires
                // those limits to be present when this flag is true.
                bool m_out;
                if (TryGetValue<bool>("CheckAxisLimit", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // VelocityMax
        public Quantity VelocityMax
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("VelocityMax", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // AccelerationMax
        public Quantity AccelerationMax
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("AccelerationMax", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // DecelerationMax
        public Quantity DecelerationMax
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("DecelerationMax", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // JerkMax
        public Quantity JerkMax
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("JerkMax", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // HomeDetCurr
        public Quantity HomeDetCurr
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("HomeDetCurr", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // HomeSpd
        public Quantity HomeSpd
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("HomeSpd", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // GearTransmissionRatio
        public double? GearTransmissionRatio
        {
            get
            {
                // double? keeps a stored 0 apart from a missing ratio. The getter adds no range
                // check, so a caller that divides by this value must test both HasValue and zero.
                double m_out;
                if (TryGetValue<double>("GearTransmissionRatio", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // LengthConversionFactor
        public double? LengthConversionFactor
        {
            get
            {
                // Each conversion factor is a separate lookup. One can be present while the others
                // are null, and none falls back to another.
                double m_out;
                if (TryGetValue<double>("LengthConversionFactor", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // VelocityConversionFactor
        public double? VelocityConversionFactor
        {
            get
            {
                double m_out;
                if (TryGetValue<double>("VelocityConversionFactor", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // AccelerationConversionFactor
        public double? AccelerationConversionFactor
        {
            get
            {
                double m_out;
                if (TryGetValue<double>("AccelerationConversionFactor", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // JerkConversionFactor
        public double? JerkConversionFactor
        {
            get
            {
                double m_out;
                if (TryGetValue<double>("JerkConversionFactor", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // IdxToEdgeTol
        public Quantity IdxToEdgeTol
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("IdxToEdgeTol", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // EncoderIndexPositionMounted
        public Quantity EncoderIndexPositionMounted
        {
            get
            {
                // The Mounted and Unmounted variants use their own keys. This getter never falls
                // back to the plain EncoderIndexPosition key when the Mounted key is missing.
                Quantity m_out;
                if (TryGetValue<Quantity>("EncoderIndexPositionMounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // EncoderIndexPositionUnmounted
        public Quantity EncoderIndexPositionUnmounted
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("EncoderIndexPositionUnmounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ReferencePositionMounted
        public Quantity ReferencePositionMounted
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("ReferencePositionMounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ReferencePositionUnmounted
        public Quantity ReferencePositionUnmounted
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("ReferencePositionUnmounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // HallSensorRefDistMounted
        public Quantity HallSensorRefDistMounted
        {
            get
            {
                // Like the other Mounted/Unmounted pairs, the two hall sensor distances are
                // fetched separately, and neither is derived from the other.
                Quantity m_out;
                if (TryGetValue<Quantity>("HallSensorRefDistMounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // HallSensorRefDistUnmounted
        public Quantity HallSensorRefDistUnmounted
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("HallSensorRefDistUnmounted", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // CheckPlunger
        public bool? CheckPlunger
        {
            get
            {
                // Same three-state result as IsCalibrated: null means the lookup failed, not
                // false.
                bool m_out;
                if (TryGetValue<bool>("CheckPlunger", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // UpperAxisLimit
        public Quantity UpperAxisLimit
        {
            get
            {
                // Upper and lower limits are separate lookups. Nothing here checks that the lower
                // limit is below the upper one.
                Quantity m_out;
                if (TryGetValue<Quantity>("UpperAxisLimit", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // LowerAxisLimit
        public Quantity LowerAxisLimit
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("LowerAxisLimit", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ImpactForce
        public Quantity ImpactForce
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("ImpactForce", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ImpactBoost
        public Quantity ImpactBoost
        {
            get
            {
                // Each Impact value is fetched on its own, so ImpactBoost can be present while
                // ImpactForce or ImpactBoostTime is null.
                Quantity m_out;
                if (TryGetValue<Quantity>("ImpactBoost", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        // ImpactBoostTime
        public Quantity ImpactBoostTime
        {
            get
            {
                Quantity m_out;
                if (TryGetValue<Quantity>("ImpactBoostTime", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        #endregion
    }
}
