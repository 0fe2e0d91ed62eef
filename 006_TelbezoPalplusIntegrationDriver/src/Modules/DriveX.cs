/*
 * Exposes a drive module's stored device values as typed, read-only properties. Each getter asks
 * the inherited TryGetValue for one named entry and returns null when that lookup reports failure,
 * so callers must treat every value as possibly absent. Two integer codes, device state and device
 * error, also get enum views built by parsing their decimal text into nested enums. The class
 * attribute and TypeName carry the same description key, which ties this class to its model type.
 */
using System;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
  /// <summary>
  /// DriveX
  /// </summary>
  [DriverModelObject(DriverModelObjectType.Module, "DriveXDescription")]
  internal class DriveX : DynamicModule
  {
    /// <summary>
    /// Internal and parameterless, so instances are created only inside this assembly; all setup is
    /// left to the DynamicModule base constructor.
    /// </summary>
    internal DriveX() : base() { }

    /// <summary>
    /// Hides the base TypeName with new, so which value a caller gets depends on the static type it
    /// calls through; the string must match the key passed to the DriverModelObject attribute
    /// above.
    /// </summary>
    public static new string TypeName { get { return "DriveXDescription"; }}

    /// <summary>
    /// Reads the DriverModelObject attribute on DriveX itself, ignoring inherited attributes;
    /// taking element 0 relies on the attribute declared on this class being present.
    /// </summary>
    private static DriverModelObjectAttribute Metadata { get { return typeof(DriveX).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

    #region new --> properties for device state
    /// <summary>
    /// Raw state code stored under the key DeviceState; a failed lookup yields null rather than a
    /// default code.
    /// </summary>
    public int? DeviceState {
      get { 
             int value; 
             if (TryGetValue("DeviceState", out value)) 
                return Convert.ToInt32(value);
             else
                return null; 
          } 
    }

    /// <summary>
    /// Maps the raw code to DeviceStateOptions by parsing its decimal text, for example 2 becomes
    /// "2" and then Operational. When no code is stored, StartUp is returned instead. Enum.Parse
    /// also accepts a number with no named member, such as 9, and returns it as an unnamed enum
    /// value.
    /// </summary>
    public DeviceStateOptions DeviceState_Enum {
       get { return DeviceState.HasValue ? (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()) : DeviceStateOptions.StartUp; }
    }

    #endregion new

    /// <summary>
    /// Members mirror the integer codes read from DeviceState; StartUp at -1 is the value
    /// DeviceState_Enum reports when no code is present.
    /// </summary>
    public enum DeviceStateOptions
    {
       StartUp = -1,
       NotReadyToSwitchOn = 0,
       ReadyToSwitchOn = 1,
       Operational = 2,
       FaultReactionActive = 3,
       FaultPending = 4
    };

    public Quantity DynRedFactor {
      get { Quantity value; if (TryGetValue("DynRedFactor", out value)) return value; return null; }
    }
    /// <summary>
    /// Error code stored under DeviceError; null means the entry could not be read, which is not
    /// the same as a stored 0.
    /// </summary>
    public int? DeviceError {
      get { int value; if (TryGetValue("DeviceError", out value)) return Convert.ToInt32(value); else return null; }
    }

    /// <summary>
    /// Parses like DeviceState_Enum, so 5 becomes BridgeVoltageOutOfRange. A missing code falls
    /// back to None, making a missing entry and a stored 0 look the same here; read DeviceError to
    /// tell them apart.
    /// </summary>
    public DeviceErrorOptions DeviceError_Enum {
       get { return DeviceError.HasValue ? (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()) : DeviceErrorOptions.None; }
    }

    /// <summary>
    /// Codes run 0 through 24 and then jump to 128; a code from 25 to 127 parses to an unnamed
    /// value rather than failing.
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
       EncoderMagneticLevelOutOfRange = 128
    };

    /// <summary>
    /// Boolean entries come back null when missing, so callers should not read null as false.
    /// </summary>
    public bool? IsCalibrated {
      get { bool value; if (TryGetValue("IsCalibrated", out value)) return value; else return null; }
    }
    public bool? IsHomed {
      get { bool value; if (TryGetValue("IsHomed", out value)) return value; else return null; }
    }
    public Quantity ActualPosition {
      get { Quantity value; if (TryGetValue("ActualPosition", out value)) return value; return null; }
    }
    public Quantity PositionErrorLimit {
      get { Quantity value; if (TryGetValue("PositionErrorLimit", out value)) return value; return null; }
    }
    public Quantity ReferencePosition {
      get { Quantity value; if (TryGetValue("ReferencePosition", out value)) return value; return null; }
    }
    public Quantity EncoderIndexPosition {
      get { Quantity value; if (TryGetValue("EncoderIndexPosition", out value)) return value; return null; }
    }

    public Quantity CollRetrDist {
      get { Quantity value; if (TryGetValue("CollRetrDist", out value)) return value; return null; }
    }

    public Quantity CollRetrVel {
      get { Quantity value; if (TryGetValue("CollRetrVel", out value)) return value; return null; }
    }

    public Quantity AxisLength {
      get { Quantity value; if (TryGetValue("AxisLength", out value)) return value; return null; }
    }
    public bool? CheckAxisLimit {
      get { bool value; if (TryGetValue("CheckAxisLimit", out value)) return value; else return null; }
    }
    public Quantity VelocityMax {
      get { Quantity value; if (TryGetValue("VelocityMax", out value)) return value; return null; }
    }
    public Quantity AccelerationMax {
      get { Quantity value; if (TryGetValue("AccelerationMax", out value)) return value; return null; }
    }
    public Quantity DecelerationMax {
      get { Quantity value; if (TryGetValue("DecelerationMax", out value)) return value; return null; }
    }
    public Quantity JerkMax {
      get { Quantity value; if (TryGetValue("JerkMax", out value)) return value; return null; }
    }
    public Quantity HomeDetCurr {
      get { Quantity value; if (TryGetValue("HomeDetCurr", out value)) return value; return null; }
    }
    public Quantity HomeSpd {
      get { Quantity value; if (TryGetValue("HomeSpd", out value)) return value; return null; }
    }
    /// <summary>
    /// Plain double factors without a Quantity wrapper, each null when its entry is absent.
    /// </summary>
    public double? GearTransmissionRatio {
      get { double value; if (TryGetValue("GearTransmissionRatio", out value)) return value; else return null; }
    }
    public double? LengthConversionFactor {
      get { double value; if (TryGetValue("LengthConversionFactor", out value)) return value; else return null; }
    }
    public double? VelocityConversionFactor {
      get { double value; if (TryGetValue("VelocityConversionFactor", out value)) return value; else return null; }
    }
    public double? AccelerationConversionFactor {
      get { double value; if (TryGetValue("AccelerationConversionFactor", out value)) return value; else return null; }
    }
    public double? JerkConversionFactor {
      get { double value; if (TryGetValue("JerkConversionFactor", out value)) return value; else return null; }
    }
    public Quantity IdxToEdgeTol {
      get { Quantity value; if (TryGetValue("IdxToEdgeTol", out value)) return value; return null; }
    }
    public Quantity UpperAxisLimit {
      get { Quantity value; if(TryGetValue("UpperAxisLimit", out value)) return value; return null; } 
    }

    /// <summary>
    /// Only DriveX has this getter; DriveY exposes the same entries without RailLength.
    /// </summary>
    public Quantity RailLength {
      get { Quantity value; if (TryGetValue("RailLength", out value)) return value; return null; }
    }

    public Quantity LowerAxisLimit {
      get { Quantity value; if (TryGetValue("LowerAxisLimit", out value)) return value; return null; } 
    }

    /// <summary>
    /// Same int? pattern as DeviceState and DeviceError, with no enum view.
    /// </summary>
    public int? DeviceWriteMapId {
      get { int value; if (TryGetValue("DeviceWriteMapId", out value)) return Convert.ToInt32(value); return null; }
    }

  }
}
