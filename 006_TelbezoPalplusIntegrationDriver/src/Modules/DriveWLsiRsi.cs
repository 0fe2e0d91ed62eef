/*
 * Presents a drive module of the DriveWLsiRsiDescription type as read-only typed properties. Each
 * property is backed by an inherited TryGetValue lookup keyed by its own name and returns null
 * when that lookup fails. The DeviceError and DeviceState codes each pair a raw int? with an enum
 * view. That view checks HasValue first, returns a fixed member when the code is empty, and
 * otherwise parses the code's text. The class has the status, motion, homing, conversion and
 * axis-limit keys of DriveW, but none of the mounted/unmounted, hall sensor, plunger or impact
 * keys.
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
    /// Must stay in step with the TypeName literal, because Metadata reads this attribute back by
    /// reflection.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "DriveWLsiRsiDescription")]
    internal class DriveWLsiRsi : DynamicModule
    {
        /// <summary>
        /// No construction logic. Values exist only in what the DynamicModule base holds.
        /// </summary>
        internal DriveWLsiRsi()
        {
        }

        #region Fixed values (cannot be changed)
        
        public static string TypeName
        {
            get { return "DriveWLsiRsiDescription"; }
        }

        /// <summary>
        /// Passing inherit false and then indexing [0] requires the attribute above to stay on this
        /// exact class. Without it, the index throws IndexOutOfRangeException.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            get { return typeof(DriveWLsiRsi).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        #endregion
        #region Attributes

        // DeviceWriteMapId
        public int? DeviceWriteMapId
        {
            get
            {
                // A successful lookup that yields 0 returns 0; only a failed lookup returns null.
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
        /// Same values as DriveW.DeviceErrorOptions but a separate type, so converting between the
        /// two requires a cast.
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
EncoderMagneticLevelOutOfRange = 128
        }

        public DeviceErrorOptions DeviceError_Enum
        {
            get
            {
                // An empty DeviceError returns None before any parsing. A stored 7 becomes "7" and
                // then TemperatureLimit, while a stored 30 parses to (DeviceErrorOptions)30
                // without throwing.
                if (!DeviceError.HasValue)
                {
                    return DeviceErrorOptions.None;
                }
                // This is the second evaluation of DeviceError in the getter, so each read
                // performs two lookups.
                return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
            }
        }
        /// <summary>
        /// The raw code behind DeviceError_Enum. A null here is what makes the enum view report
        /// None.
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
        /// StartUp doubles as the fallback for a missing state. Use DeviceState to tell a stored -1
        /// from no value.
        /// </summary>
        StartUp = -1,
NotReadyToSwitchOn = 0,
ReadyToSwitchOn = 1,
Operational = 2,
FaultReactionActive = 3,
FaultPending = 4
        }

        public DeviceStateOptions DeviceState_Enum
        {
            get
            {
                // A stored 1 becomes "1" and then ReadyToSwitchOn. Because of this branch,
                // Enum.Parse never receives a missing state.
                if (!DeviceState.HasValue)
                {
                    return DeviceStateOptions.StartUp;
                }
                return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
            }
        }
        /// <summary>
        /// null means no stored state, which differs from a stored -1.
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
                // Quantity is a reference type here, so null is returned directly without a
                // nullable wrapper. Callers must check for it.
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
                // bool? returns null when the lookup fails. Compare with == true if null should
                // count as false.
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
                bool m_out;
                // Independent of the Upper/LowerAxisLimit lookups. Nothing ties this flag to those
                // values being present.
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
                // No range or zero check is applied. A caller dividing by this ratio must test
                // HasValue and zero itself.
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
                // Each conversion factor is a separate lookup. Any subset of them may be null.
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
                // Passed through as stored; no tolerance bounds are enforced here.
                if (TryGetValue<Quantity>("IdxToEdgeTol", out m_out))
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
                // Read separately from LowerAxisLimit. Their ordering is not checked here.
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
                // May be null even when UpperAxisLimit is present.
                Quantity m_out;
                if (TryGetValue<Quantity>("LowerAxisLimit", out m_out))
                {
                    return m_out;
                }
                return null;
            }
        }

        #endregion
    }
}
