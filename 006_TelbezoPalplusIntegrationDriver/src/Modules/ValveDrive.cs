/*
 * Exposes a valve drive module as read-only typed properties, each fetching one named value from
 * the DynamicModule base via TryGetValue and returning null when it fails. The values cover device
 * mapping, error and state codes, calibration and homing flags, raw and converted positions, a
 * gear ratio and conversion factors. The integer DeviceError and DeviceState codes are further
 * mapped onto DeviceErrorOptions and DeviceStateOptions by their _Enum properties, which parse
 * each code's decimal text.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of a valve drive
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ValveDriveDescription")]
	public class ValveDrive: DynamicModule, IValveDrive
	{
		/// <summary>
		/// Internal, so only this assembly constructs it.
		/// </summary>
		internal ValveDrive(): base()
		{
		}
		public static string TypeName => "ValveDriveDescription";

		/// <summary>
		/// Reads this class's DriverModelObject attribute by reflection; the [0] index depends on
		/// the attribute declared above.
		/// </summary>
		private static DriverModelObjectAttribute Metadata => typeof(ValveDrive).GetCustomAttributes(typeof(DriverModelObjectAttribute), inherit: false)[0] as DriverModelObjectAttribute;

		/// <summary>Mapping ID into device parameter map. If the value is > -1, the device is active.</summary>
		public int? DeviceWriteMapId
		{
			get
			{
				// A missing value returns null, which fits neither side of the > -1 rule; in C#, a
				// comparison such as DeviceWriteMapId > -1 is false when the value is null.
				if (TryGetValue<int>("DeviceWriteMapId", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Error status</summary>
		public DeviceErrorOptions DeviceError_Enum => (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());

		/// <summary>
		/// Codes run from 0 to 24 and then jump to 128. Enum.Parse of "128" gives
		/// EncoderMagneticLevelOutOfRange, while a code such as 50 parses to an unnamed value
		/// without an exception.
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
		}

		public int? DeviceError
		{
			get
			{
				if (TryGetValue<int>("DeviceError", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Sate of the device</summary>
		public DeviceStateOptions DeviceState_Enum => (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());

		/// <summary>
		/// StartUp is -1, so DeviceState_Enum parses the text "-1", and Enum.Parse accepts the sign
		/// and returns StartUp. A missing DeviceState yields empty text and the parse throws.
		/// </summary>
		public enum DeviceStateOptions
		{
			StartUp = -1,
			NotReadyToSwitchOn = 0,
			ReadyToSwitchOn = 1,
			Operational = 2,
			FaultReactionActive = 3,
			FaultPending = 4,
		}

		public int? DeviceState
		{
			get
			{
				if (TryGetValue<int>("DeviceState", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Dynamic reduction factor</summary>
		/// <remarks>@Unit='%'</remarks>
		public Quantity DynRedFactor
		{
			get
			{
				if (TryGetValue<Quantity>("DynRedFactor", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Default storage for a valve drive calibration state.  
		/// It should be overwritten and initialized by a driver, which knows how the information is passed to MPS.
		/// </summary>
		public bool? IsCalibrated
		{
			// Returns null when nothing is stored, so an uninitialised calibration state can be
			// told apart from false.
			get
			{
				if (TryGetValue<bool>("IsCalibrated", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// Default storage for a valve drive homing state.  
		/// It should be overwritten and initialized by a driver, which knows how the information is passed to MPS.
		/// </summary>
		public bool? IsHomed
		{
			get
			{
				if (TryGetValue<bool>("IsHomed", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Actual position of the valve</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity ActualPosition
		{
			get
			{
				if (TryGetValue<Quantity>("ActualPosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public IModuleReference ValveType
		{
			get
			{
				// Returns a module reference, not the module itself, and null when no ValveType
				// value is stored.
				if (TryGetValue<IModuleReference>("ValveType", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public string ValveTypeConfig
		{
			get
			{
				// Held as a string separate from the ValveType reference and returned unchanged.
				if (TryGetValue<string>("ValveTypeConfig", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Raw position of the valve drive in native device coordinates, typically in steps or increments</summary>
		/// <remarks>@Unit=''</remarks>
		public Quantity RawPosition
		{
			get
			{
				// Raw step values and the ReferencePosition angle are read separately; no
				// conversion between them happens in this class.
				if (TryGetValue<Quantity>("RawPosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>A zero point offset for the valve drive position in raw coordinates (steps)</summary>
		/// <remarks>@Unit=''</remarks>
		public Quantity ReferencePositionOffset
		{
			get
			{
				if (TryGetValue<Quantity>("ReferencePositionOffset", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Virtual reference position of the valve drive, defined by a physical parameter (e.g. angle)</summary>
		/// <remarks>@Unit='Deg'</remarks>
		public Quantity ReferencePosition
		{
			get
			{
				if (TryGetValue<Quantity>("ReferencePosition", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Homing velocity of the valve drive</summary>
		/// <remarks>@Unit='Deg/s'</remarks>
		public Quantity HomeSpd
		{
			get
			{
				if (TryGetValue<Quantity>("HomeSpd", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// These ratios and factors are plain doubles without units, unlike the Quantity
		/// properties, and are null when unset.
		/// </summary>
		public double? GearTransmissionRatio
		{
			get
			{
				if (TryGetValue<double>("GearTransmissionRatio", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public double? LengthConversionFactor
		{
			get
			{
				if (TryGetValue<double>("LengthConversionFactor", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public double? VelocityConversionFactor
		{
			get
			{
				if (TryGetValue<double>("VelocityConversionFactor", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		public double? AccelerationConversionFactor
		{
			get
			{
				if (TryGetValue<double>("AccelerationConversionFactor", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>Position error</summary>
		/// <remarks>@Unit='mm'</remarks>
		public Quantity PositionError
		{
			get
			{
				if (TryGetValue<Quantity>("PositionError", out var @value))
				{
					return @value;
				}
				return null;
			}
		}

		/// <summary>
		/// bool? read like the other flags, null when unset.
		/// </summary>
		public bool? ShowLocation
		{
			get
			{
				if (TryGetValue<bool>("ShowLocation", out var @value))
				{
					return @value;
				}
				return null;
			}
		}
	}
}
