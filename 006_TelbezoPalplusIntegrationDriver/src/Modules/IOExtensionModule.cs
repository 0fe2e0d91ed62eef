/*
 * Exposes an I/O extension module's configuration and status as typed, read-only properties over a
 * keyed value store inherited from DynamicModule. Each raw property asks TryGetValue for one fixed
 * key and returns null when the lookup fails, so callers can tell an absent value from a zero or
 * false one. Each _Enum property formats its raw integer as text and parses that text with
 * Enum.Parse into a nested enum, so it only works when the raw property has a value. The getters
 * store nothing themselves; every read goes back to TryGetValue.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module IOExtensionModule.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "IOExtensionModuleDescription")]
	public class IOExtensionModule : DynamicModule
	{
		/// <summary>
		/// The constructor is internal, so only code in this assembly can create instances; it sets
		/// no values of its own.
		/// </summary>
		internal IOExtensionModule()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "IOExtensionModuleDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(IOExtensionModule).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// Register address where the device writes the analog input and other settings to. It is incremented with each index step.
		// Default: empty.
		public int? DeviceWriteMapId
		{
			// Returns null rather than 0 when the key is missing or TryGetValue fails, so a stored
			// address of 0 stays distinguishable from no address.
			get => TryGetValue<int>("DeviceWriteMapId", out var value) ? (int?)value : null;
		}

		/// <summary>
		/// Values 0 to 24 and 128 to 134 are named; numbers in between have no member, but
		/// Enum.Parse still accepts numeric text, so a DeviceError of 25 yields
		/// (DeviceErrorOptions)25 rather than an exception.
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
			Halfbridge1Defect = 128,
			Halfbridge2Defect = 129,
			Halfbridge3Defect = 130,
			ImpedanceHB1OutOfRange = 131,
			ImpedanceHB2OutOfRange = 132,
			ImpedanceHB3OutOfRange = 133,
			TempSensDefect = 134
		};

		// Device error Enum
		// Default: empty.
		public DeviceErrorOptions DeviceError_Enum
		{
			// Converts by text: DeviceError 7 becomes "7", which Enum.Parse maps to
			// TemperatureLimit. When DeviceError is null the text holds no number and Enum.Parse
			// throws, so check DeviceError.HasValue before reading this.
			get => (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
		}

		// Device error
		// Default: empty.
		public int? DeviceError
		{
			get => TryGetValue<int>("DeviceError", out var value) ? (int?)value : null;
		}

		/// <summary>
		/// StartUp is -1, so a stored DeviceState of -1 parses to StartUp while 0 is
		/// NotReadyToSwitchOn; these numbers must match the stored integers exactly.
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

		// Device State Enum
		// Default: empty.
		public DeviceStateOptions DeviceState_Enum
		{
			// Same text conversion as DeviceError_Enum: DeviceState 2 gives Operational, and a
			// null DeviceState makes Enum.Parse throw.
			get => (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
		}

		// Device State
		// Default: empty.
		public int? DeviceState
		{
			get => TryGetValue<int>("DeviceState", out var value) ? (int?)value : null;
		}

		// Function of the device (Injection, Puncture, AxisX ...).
		// Default: empty.
		public string Function
		{
			// A missing string stays null directly, with no nullable cast as the integer and bool
			// getters need.
			get => TryGetValue<string>("Function", out var value) ? value : null;
		}

		/// <summary>
		/// Each of the six TTL lines has its own enum with the same Input = 0 and Output = 1
		/// values, so the types are not interchangeable without a cast even though their numbers
		/// match.
		/// </summary>
		public enum TTL1DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL1DirectionOptions Enum
		// Default: empty.
		public TTL1DirectionOptions TTL1Direction_Enum
		{
			// A stored TTL1Direction of 1 parses to Output; an integer such as 2 passes through
			// Enum.Parse as an unnamed value instead of failing, while null throws.
			get => (TTL1DirectionOptions)Enum.Parse(typeof(TTL1DirectionOptions), TTL1Direction.ToString());
		}

		// TTL1Direction
		// Default: empty.
		public int? TTL1Direction
		{
			get => TryGetValue<int>("TTL1Direction", out var value) ? (int?)value : null;
		}

		public enum TTL2DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL2DirectionOptions Enum
		// Default: empty.
		public TTL2DirectionOptions TTL2Direction_Enum
		{
			get => (TTL2DirectionOptions)Enum.Parse(typeof(TTL2DirectionOptions), TTL2Direction.ToString());
		}

		// TTL2Direction
		// Default: empty.
		public int? TTL2Direction
		{
			get => TryGetValue<int>("TTL2Direction", out var value) ? (int?)value : null;
		}

		public enum TTL3DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL3DirectionOptions Enum
		// Default: empty.
		public TTL3DirectionOptions TTL3Direction_Enum
		{
			get => (TTL3DirectionOptions)Enum.Parse(typeof(TTL3DirectionOptions), TTL3Direction.ToString());
		}

		// TTL3Direction
		// Default: empty.
		public int? TTL3Direction
		{
			get => TryGetValue<int>("TTL3Direction", out var value) ? (int?)value : null;
		}

		public enum TTL4DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL4DirectionOptions Enum
		// Default: empty.
		public TTL4DirectionOptions TTL4Direction_Enum
		{
			get => (TTL4DirectionOptions)Enum.Parse(typeof(TTL4DirectionOptions), TTL4Direction.ToString());
		}

		// TTL4Direction
		// Default: empty.
		public int? TTL4Direction
		{
			get => TryGetValue<int>("TTL4Direction", out var value) ? (int?)value : null;
		}

		public enum TTL5DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL5DirectionOptions Enum
		// Default: empty.
		public TTL5DirectionOptions TTL5Direction_Enum
		{
			get => (TTL5DirectionOptions)Enum.Parse(typeof(TTL5DirectionOptions), TTL5Direction.ToString());
		}

		// TTL5Direction
		// Default: empty.
		public int? TTL5Direction
		{
			get => TryGetValue<int>("TTL5Direction", out var value) ? (int?)value : null;
		}

		public enum TTL6DirectionOptions
		{
			Input = 0,
			Output = 1
		};

		// TTL6DirectionOptions Enum
		// Default: empty.
		public TTL6DirectionOptions TTL6Direction_Enum
		{
			get => (TTL6DirectionOptions)Enum.Parse(typeof(TTL6DirectionOptions), TTL6Direction.ToString());
		}

		// TTL6Direction
		// Default: empty.
		public int? TTL6Direction
		{
			get => TryGetValue<int>("TTL6Direction", out var value) ? (int?)value : null;
		}

		// Default: empty.
		public bool? UseTempController
		{
			// Null here means the key was absent, which is distinct from a stored false.
			get => TryGetValue<bool>("UseTempController", out var value) ? (bool?)value : null;
		}

		/// <summary>
		/// Startup is 0 here, unlike DeviceStateOptions where StartUp is -1, so numbers cannot be
		/// carried over between the two enums.
		/// </summary>
		public enum AxisStateOptions
		{
			Startup = 0,
			Disabled = 1,
			Enabling = 2,
			Standstill = 3,
			DiscreteMotion = 4,
			ContinuousMotion = 5,
			DirectCoupledMotion = 6,
			TamaCoupledMotion = 7,
			Stopping = 8,
			ErrorStopping = 9
		};

		// AxisState Enum
		// Default: empty.
		public AxisStateOptions AxisState_Enum
		{
			// AxisState 4 gives DiscreteMotion; as with the other _Enum getters, a null AxisState
			// makes Enum.Parse throw.
			get => (AxisStateOptions)Enum.Parse(typeof(AxisStateOptions), AxisState.ToString());
		}

		// AxisState
		// Default: empty.
		public int? AxisState
		{
			get => TryGetValue<int>("AxisState", out var value) ? (int?)value : null;
		}

		/// <summary>
		/// No member has the value 5, and values jump from 7 to 128; an AxisError of 5 therefore
		/// parses to an unnamed AxisErrorOptions value.
		/// </summary>
		public enum AxisErrorOptions
		{
			None = 0,
			PositionErrorLimit = 1,
			IdErrorLimit = 2,
			IqErrorLimit = 3,
			IdIqErrorLimit = 4,
			EnablingNoMotorAxis = 6,
			EncoderError = 7,
			StepperIcTempLimit = 128,
			StepperIcTempShutDown = 129,
			StepperIcOverCurrent = 130,
			StepperIcUnderVoltage = 131,
			StepperIcStepLossA = 132,
			StepperIcStepLossB = 133,
			StepperIcWrongCmd = 134,
			StepperIcAbsPosOutOfRange = 135
		};

		// AxisError Enum
		// Default: empty.
		public AxisErrorOptions AxisError_Enum
		{
			get => (AxisErrorOptions)Enum.Parse(typeof(AxisErrorOptions), AxisError.ToString());
		}

		// AxisError
		// Default: empty.
		public int? AxisError
		{
			// Raw integer behind AxisError_Enum; null when the key is absent or TryGetValue fails.
			get => TryGetValue<int>("AxisError", out var value) ? (int?)value : null;
		}

	}
}
