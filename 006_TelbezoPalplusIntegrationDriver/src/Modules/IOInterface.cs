using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	// Description for module IOInterface.
	[DriverModelObjectAttribute(DriverModelObjectType.Module, "IOInterfaceDescription")]
	internal class IOInterface : DynamicModule
	{
		/// <summary>
		/// Internal constructor; values come from the shared store through the DynamicModule base.
		/// </summary>
		internal IOInterface()
		{
		}

		// The identifier of the module type.
		public static string TypeName => "IOInterfaceDescription";

		// Get the metdata information of this module.
		private static DriverModelObjectAttribute Metadata => typeof(IOInterface).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;

		// The register address where the device writes the firmware settings to. It is incremented with each index step.
		// Default: empty.
		public int? DeviceWriteMapId
		{
			// Null when unset; the stored value is the base address, and each index step adds to
			// it.
			get => TryGetValue<int>("DeviceWriteMapId", out var value) ? (int?)value : null;
		}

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
			/// <summary>
			/// Codes from 128 upward are specific to this board; 0 to 24 match the
			/// IOExtensionModule list.
			/// </summary>
			HalfbridgeDefect = 128,
			PalbusVoltageIntLeftOutOfRange = 129,
			PalbusVoltageIntRightOutOfRange = 130,
			PalbusVoltageExtLeftOutOfRange = 131,
			PalbusVoltageExtRightOutOfRange = 132
		};

		// Device error Enum
		// Default: empty.
		public DeviceErrorOptions DeviceError_Enum
		{
			// Enum.Parse takes the text of the int?; when DeviceError is null the text is empty
			// and Parse throws, so read DeviceError first if absence is possible. A number with no
			// named member, such as 50, parses without error and gives an unnamed enum value.
			get => (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString());
		}

		// Device error
		// Default: empty.
		public int? DeviceError
		{
			get => TryGetValue<int>("DeviceError", out var value) ? (int?)value : null;
		}

		public enum DeviceStateOptions
		{
			/// <summary>
			/// StartUp is -1, so a stored negative state still maps to a named member.
			/// </summary>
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
			// Throws when DeviceState is null, because Parse receives an empty string.
			get => (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString());
		}

		// Device State
		// Default: empty.
		public int? DeviceState
		{
			get => TryGetValue<int>("DeviceState", out var value) ? (int?)value : null;
		}

		public enum BeepVolumeOptions
		{
			/// <summary>
			/// Member values are the raw stored numbers, not positions: a stored 5 gives Option3,
			/// while a stored 4 gives an unnamed value.
			/// </summary>
			Option1 = 2,
			Option2 = 3,
			Option3 = 5,
			Option4 = 8,
			Option5 = 33
		};

		// Beep volume Enum
		// Default: empty.
		public BeepVolumeOptions BeepVolume_Enum
		{
			// Throws when BeepVolume is null; check the nullable property first.
			get => (BeepVolumeOptions)Enum.Parse(typeof(BeepVolumeOptions), BeepVolume.ToString());
		}

		// Beep volume
		// Default: empty.
		public int? BeepVolume
		{
			get => TryGetValue<int>("BeepVolume", out var value) ? (int?)value : null;
		}

		// A beep is played during a move.
		// Default: empty.
		public bool? BeepBeforeMove
		{
			get => TryGetValue<bool>("BeepBeforeMove", out var value) ? (bool?)value : null;
		}

		// Selected reference point Id.
		// Default: empty.
		public int? ReferencePointId
		{
			get => TryGetValue<int>("ReferencePointId", out var value) ? (int?)value : null;
		}

		// Create a new reference point Id.
		// Default: empty.
		public bool? CreateReferencePointId
		{
			get => TryGetValue<bool>("CreateReferencePointId", out var value) ? (bool?)value : null;
		}

		// Current PALPAS reference point.
		// Default: empty.
		public EuclideanVector TeachingReference
		{
			get => TryGetValue<EuclideanVector>("TeachingReference", out var value) ? value : null;
		}

		// Current PALPAS reference point (right arm).
		// Default: empty.
		public EuclideanVector TeachingReferenceRightArm
		{
			get => TryGetValue<EuclideanVector>("TeachingReferenceRightArm", out var value) ? value : null;
		}

	}
}
