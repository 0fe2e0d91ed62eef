/*
 * Exposes status values of one station module, each read by key from the values held by its
 * DynamicModule base through TryGetValue. Each raw getter returns null when its key is absent. The
 * matching _Enum getter formats that raw int as text and parses it into one of the nested option
 * enums, so the raw value must be present before its _Enum twin is read. The class is described by
 * its DriverModelObject attribute, whose name TypeName repeats and Metadata reads back.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using System;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Description of GSTSpeStation2
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, @"GSTSpeStation2Description")]
	public class GSTSpeStation2 : DynamicModule, ITeachTarget
	{
		public enum CarrierPositionOptions : int
		{
			Unknown = 0,
			Elute = 1,
			Waste1 = 2,
			Waste2 = 3,
		}

		public enum CartridgeSizeOptions : int
		{
			NONE = 0,
			ML1 = 1,
			ML3 = 2,
			ML6 = 3,
			EMPTY = 4,
		}

		/// <summary>
		/// Codes run from 0 to 24 and then from 128 to 139, with nothing in between, so a range
		/// check must allow for the gap.
		/// </summary>
		public enum DeviceErrorOptions : int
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
			/// The second range starts here with its own no-error value, separate from None at 0,
			/// so both 0 and 128 report no error.
			/// </summary>
			NoError = 128,
			CartridgeMotorTimeout = 129,
			CartridgeMotorCurrentToHigh = 130,
			DirectionChangeMotorTimeout = 131,
			DirectionChangeMotorCurrentToHigh = 132,
			CarrierMotorTimeout = 133,
			CarrierMotorCurrentToHigh = 134,
			CarrierTrapNotLocked = 135,
			CarrierTrapNotUnlocked = 136,
			TooManyCarrierPositionLightBarriersBlocked = 137,
			TooManyDirectionChangePositionLightBarriersBlocked = 138,
			TooManyLifterPositionLightBarriersBlocked = 139,
		}

		/// <summary>
		/// StartUp is the only negative value, one below NotReadyToSwitchOn.
		/// </summary>
		public enum DeviceStateOptions : int
		{
			StartUp = -1,
			NotReadyToSwitchOn = 0,
			ReadyToSwitchOn = 1,
			Operational = 2,
			FaultReactionActive = 3,
			FaultPending = 4,
		}

		public enum LifterPositionOptions : int
		{
			Unknown = 0,
			Top = 1,
			Buttom = 2,
		}

		/// <summary>
		/// Internal, so only code in this assembly can create the module.
		/// </summary>
		internal GSTSpeStation2()
		{
		}

		/// <summary>
		/// Hides the base TypeName and returns the same name string that the class attribute
		/// carries.
		/// </summary>
		public static new string TypeName
		{ get { return @"GSTSpeStation2Description"; } }

		/// <summary>
		/// Reads the class's own DriverModelObject attribute without looking at base classes; index
		/// 0 is the attribute declared above.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{ get { return typeof(GSTSpeStation2).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }

		/// <summary>
		/// Last index position (pick&amp;place count starts with index1)
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? MaxIndex
		{ get { int Value; if (TryGetValue<int>(@"MaxIndex", out Value)) return Value; return null; } }

		/// <summary>
		/// Id of the device write map entry; the default value is DEFAULT
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? DeviceWriteMapId
		{ get { int Value; if (TryGetValue<int>(@"DeviceWriteMapId", out Value)) return Value; return null; } }

		/// <summary>
		/// DeviceError is formatted as text and parsed by name or number, e.g. 133 gives "133" and
		/// then CarrierMotorTimeout. A number with no member, such as 200, still parses to an
		/// unnamed enum value. When DeviceError is null, its text is empty and Enum.Parse throws.
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum
		{ get { return (DeviceErrorOptions) Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString()); } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? DeviceError
		{ get { int Value; if (TryGetValue<int>(@"DeviceError", out Value)) return Value; return null; } }

		/// <summary>
		/// Same conversion as DeviceError_Enum, e.g. -1 gives StartUp; a null DeviceState makes the
		/// parse throw.
		/// </summary>
		public DeviceStateOptions DeviceState_Enum
		{ get { return (DeviceStateOptions) Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString()); } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? DeviceState
		{ get { int Value; if (TryGetValue<int>(@"DeviceState", out Value)) return Value; return null; } }

		/// <summary>
		/// Same conversion, e.g. 2 gives Buttom; a null LifterPosition makes the parse throw.
		/// </summary>
		public LifterPositionOptions LifterPosition_Enum
		{ get { return (LifterPositionOptions) Enum.Parse(typeof(LifterPositionOptions), this.LifterPosition.ToString()); } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? LifterPosition
		{ get { int Value; if (TryGetValue<int>(@"LifterPosition", out Value)) return Value; return null; } }

		/// <summary>
		/// Same conversion, e.g. 3 gives Waste2; a null CarrierPosition makes the parse throw.
		/// </summary>
		public CarrierPositionOptions CarrierPosition_Enum
		{ get { return (CarrierPositionOptions) Enum.Parse(typeof(CarrierPositionOptions), this.CarrierPosition.ToString()); } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? CarrierPosition
		{ get { int Value; if (TryGetValue<int>(@"CarrierPosition", out Value)) return Value; return null; } }

		/// <summary>
		/// Same conversion, e.g. 4 gives EMPTY while 0 gives NONE; a null CartridgeSize makes the
		/// parse throw.
		/// </summary>
		public CartridgeSizeOptions CartridgeSize_Enum
		{ get { return (CartridgeSizeOptions) Enum.Parse(typeof(CartridgeSizeOptions), this.CartridgeSize.ToString()); } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public int? CartridgeSize
		{ get { int Value; if (TryGetValue<int>(@"CartridgeSize", out Value)) return Value; return null; } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public IModuleReference Pos1VialType
		{ get { IModuleReference Value; if (TryGetValue<IModuleReference>(@"Pos1VialType", out Value)) return Value; return null; } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public IModuleReference Pos2VialType
		{ get { IModuleReference Value; if (TryGetValue<IModuleReference>(@"Pos2VialType", out Value)) return Value; return null; } }

		/// <summary>
		/// &lt;deprecated /&gt;
		/// </summary>
		public IModuleReference Pos3VialType
		{ get { IModuleReference Value; if (TryGetValue<IModuleReference>(@"Pos3VialType", out Value)) return Value; return null; } }
	}
}
