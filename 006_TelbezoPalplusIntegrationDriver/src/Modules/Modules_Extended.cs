#pragma warning disable 1591

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	using System;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
	using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

	/// <summary>
	/// Registers the class as a Module model object under this description name. TypeName returns
	/// the same literal, so renaming one without the other would make them disagree.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "TraySlotCustomDefDescription")]
	public class TraySlotCustomDef : DynamicModule
	{
		/// <summary>
		/// Internal constructor, so code outside this assembly cannot create instances with new.
		/// </summary>
		internal TraySlotCustomDef() { }
		/// <summary>
		/// Static, so the description name is available without an instance. It repeats the
		/// attribute's literal rather than reading it through Metadata.
		/// </summary>
		public static string TypeName
		{
			get { return "TraySlotCustomDefDescription"; }
		}
		/// <summary>
		/// Reads the class's own DriverModelObject attribute by reflection on each access, without
		/// searching base types. Indexing [0] relies on the attribute above being present; without
		/// it the access would throw IndexOutOfRangeException.
		/// </summary>
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(TraySlotCustomDef).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		/// <summary>
		/// Returns the stored flag when TryGetValue reports success for the key, and null
		/// otherwise. Null therefore means "not set", which is different from a stored false.
		/// </summary>
		public Nullable<bool> IsImmutable
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("IsImmutable", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<bool> IsEmbeddedResource
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("IsEmbeddedResource", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Holds a reference to another module rather than the module itself. Null when TryGetValue
		/// does not succeed for the SlotType key.
		/// </summary>
		public IModuleReference SlotType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("SlotType", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// EuclideanVector is a reference type here, since the getter can return null directly.
		/// Null signals that no value could be read for the key.
		/// </summary>
		public Entities.EuclideanVector DefaultOffsetFromParent
		{
			get
			{
				Entities.EuclideanVector value;
				if (this.TryGetValue<Entities.EuclideanVector>("DefaultOffsetFromParent", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Read under its own key, independently of DefaultOffsetFromParent, so either one can be
		/// null while the other is set.
		/// </summary>
		public Entities.EuclideanVector DefaultRotationFromParent
		{
			get
			{
				Entities.EuclideanVector value;
				if (this.TryGetValue<Entities.EuclideanVector>("DefaultRotationFromParent", out value))
				{
					return value;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Slot-type module that carries only the two flags it shares with TraySlotCustomDef. Both are
	/// read with the same TryGetValue-or-null pattern.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "TraySlotTypeCustomDescription")]
	public class TraySlotTypeCustom : DynamicModule, ITraySlotType
	{
		internal TraySlotTypeCustom() { }
		public static string TypeName
		{
			get { return "TraySlotTypeCustomDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(TraySlotTypeCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		public Nullable<bool> IsImmutable
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("IsImmutable", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<bool> IsEmbeddedResource
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("IsEmbeddedResource", out value))
				{
					return value;
				}
				return null;
			}
		}

	}

	/// <summary>
	/// Declares no stored properties of its own. Apart from its registration name and TypeName,
	/// anything else it offers comes from DynamicModule.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "TraySlotRectangleDescription")]
	public class TraySlotRectangle : DynamicModule, ITraySlot
	{
		internal TraySlotRectangle() { }
		public static string TypeName
		{
			get { return "TraySlotRectangleDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(TraySlotRectangle).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
	}

	/// <summary>
	/// Unlike TraySlotRectangle, this slot carries a SlotType reference, read under the same key
	/// name that TraySlotCustomDef uses.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "TraySlotCustomDescription")]
	public class TraySlotCustom : DynamicModule, ITraySlot
	{
		internal TraySlotCustom() { }
		public static string TypeName
		{
			get { return "TraySlotCustomDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(TraySlotCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		public IModuleReference SlotType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("SlotType", out value))
				{
					return value;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Most keys read here (MaxIndex, Description, the Tray entries, Count, SlotIndex, SlotName,
	/// PositionCount) have the same names WellPlate reads. RackType, RackItemType and CapType
	/// appear only on this class.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "RackDescription")]
	public class Rack : DynamicModule, IRack
	{
		internal Rack() { }
		public static string TypeName
		{
			get { return "RackDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(Rack).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		/// <summary>
		/// Null when the key is absent, otherwise the stored number. Nothing here checks it against
		/// Count or PositionCount.
		/// </summary>
		public Nullable<int> MaxIndex
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string Description
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("Description", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Each tray entry uses its own key. TrayVialTypeName and TrayVialTypeReference, and
		/// likewise the container name and reference, are read independently, so a name can be
		/// present while the matching reference is null, or the other way round.
		/// </summary>
		public string TrayType
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayType", out value))
				{
					return value;
				}
				return null;
			}
		}

		public string TrayVialTypeName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayVialTypeName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string TrayContainerName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayContainerName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference TrayContainerReference
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("TrayContainerReference", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference TrayVialTypeReference
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("TrayVialTypeReference", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Count and PositionCount come from separate keys. No relation between the two is enforced
		/// here.
		/// </summary>
		public Nullable<int> Count
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("Count", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<int> SlotIndex
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("SlotIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string SlotName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("SlotName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference RackType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("RackType", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference RackItemType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("RackItemType", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Converts CapType through its decimal text: a stored 1 becomes "1", which Enum.Parse maps
		/// to MagnetCap. When no CapType is stored, the nullable's ToString yields an empty string
		/// and Enum.Parse throws ArgumentException. A number with no named member, such as 7,
		/// parses to (CapTypeOptions)7 without failing.
		/// </summary>
		public CapTypeOptions CapType_Enum
		{
			get
			{
				return (CapTypeOptions)Enum.Parse(typeof(CapTypeOptions), this.CapType.ToString());
			}
		}
		/// <summary>
		/// Raw integer behind CapType_Enum; check it for null before reading the enum form when the
		/// key may be missing.
		/// </summary>
		public Nullable<int> CapType
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("CapType", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<int> PositionCount
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("PositionCount", out value))
				{
					return value;
				}
				return null;
			}
		}

		/// <summary>
		/// A stored 0 gives NoCap, while a missing key makes CapType_Enum throw. The two cases
		/// therefore behave differently.
		/// </summary>
		public enum CapTypeOptions
		{
			NoCap = 0,
			MagnetCap = 1,
			NonMagneticCap = 2,
		}
	}

	/// <summary>
	/// Shares the tray, slot and count keys with Rack. It adds volume, wipe-off and foil settings,
	/// plus a WellPlateType reference.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "WellPlateDescription")]
	public class WellPlate : DynamicModule, IWellPlate
	{
		internal WellPlate() { }
		public static string TypeName
		{
			get { return "WellPlateDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(WellPlate).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		public Nullable<int> MaxIndex
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Quantity is a reference type as well, so null stands for a key that TryGetValue could
		/// not supply.
		/// </summary>
		public Entities.Quantity MaxVolume
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("MaxVolume", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// WipeOffOffset and CanWipeOff are separate keys that nothing here ties together. An
		/// offset may be returned while CanWipeOff is null or false.
		/// </summary>
		public Entities.EuclideanVector WipeOffOffset
		{
			get
			{
				Entities.EuclideanVector value;
				if (this.TryGetValue<Entities.EuclideanVector>("WipeOffOffset", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<bool> CanWipeOff
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("CanWipeOff", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string Description
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("Description", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string TrayType
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayType", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string TrayVialTypeName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayVialTypeName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string TrayContainerName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("TrayContainerName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference TrayContainerReference
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("TrayContainerReference", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference TrayVialTypeReference
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("TrayVialTypeReference", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<int> Count
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("Count", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<int> SlotIndex
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("SlotIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		public string SlotName
		{
			get
			{
				string value;
				if (this.TryGetValue<string>("SlotName", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference WellPlateType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("WellPlateType", out value))
				{
					return value;
				}
				return null;
			}
		}


		/// <summary>
		/// Three possible results: true, false, or null when HasFoil is not set.
		/// </summary>
		public Nullable<bool> HasFoil
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("HasFoil", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Nullable<int> PositionCount
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("PositionCount", out value))
				{
					return value;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Position module implementing ITeachTarget and IObjectContainer. It reads an item type
	/// reference, a maximum index and two strip settings.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "ItemPositionDescription")]
	public class ItemPosition : DynamicModule, ITeachTarget, IObjectContainer
	{
		internal ItemPosition() { }
		public static string TypeName
		{
			get { return "ItemPositionDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(ItemPosition).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		public Nullable<int> MaxIndex
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		public IModuleReference ItemType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue<IModuleReference>("ItemType", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Null when no PositiveStripDirection is stored, so a caller that wants false as the
		/// default must apply it itself.
		/// </summary>
		public Nullable<bool> PositiveStripDirection
		{
			get
			{
				bool value;
				if (this.TryGetValue<bool>("PositiveStripDirection", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity StripHeight
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("StripHeight", out value))
				{
					return value;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Members, key names and nested enums are identical to those of Stack12MT. The nested enums
	/// are still distinct types, so comparing a Stack6DW.DeviceErrorOptions value with Stack12MT's
	/// requires a cast.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "Stack6DWDescription")]
	public class Stack6DW : DynamicModule, IStack
	{
		internal Stack6DW() { }
		public static string TypeName
		{
			get { return "Stack6DWDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(Stack6DW).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		/// <summary>
		/// Integer read under the DeviceWriteMapId key; null when it is not stored.
		/// </summary>
		public Nullable<int> DeviceWriteMapId
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceWriteMapId", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Parses the text of the DeviceError integer into DeviceErrorOptions: 130 becomes "130",
		/// which maps to PeltierDefect, and 0 maps to None. A missing DeviceError gives an empty
		/// string, and Enum.Parse then throws ArgumentException.
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum
		{
			get
			{
				return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
			}
		}
		public Nullable<int> DeviceError
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceError", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Uses the same conversion for DeviceState. The minus sign survives ToString, so a stored
		/// -1 becomes "-1" and parses to StartUp.
		/// </summary>
		public DeviceStateOptions DeviceState_Enum
		{
			get
			{
				return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
			}
		}
		public Nullable<int> DeviceState
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceState", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// The drawer settings are four separate Quantity keys: speed and current for opening, and
		/// the same for closing. Each one is null on its own when not stored.
		/// </summary>
		public Entities.Quantity DrawerOpenSpeed
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerOpenSpeed", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerOpenCurrent
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerOpenCurrent", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerCloseSpeed
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerCloseSpeed", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerCloseCurrent
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerCloseCurrent", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Only codes 0 through 24 and 128 through 132 have names. A stored value in between, such
		/// as 50, parses in DeviceError_Enum to an unnamed value instead of throwing, so a switch
		/// over these members reaches its default branch.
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
			HalfbridgeADefect = 128,
			HalfbridgeBDefect = 129,
			PeltierDefect = 130,
			FanDefect = 131,
			TempSensDefect = 132
		}
		/// <summary>
		/// Named states run from -1 to 4, so StartUp sits below the zero value NotReadyToSwitchOn.
		/// </summary>
		public enum DeviceStateOptions
		{
			StartUp = -1,
			NotReadyToSwitchOn = 0,
			ReadyToSwitchOn = 1,
			Operational = 2,
			FaultReactionActive = 3,
			FaultPending = 4
		}
	}

	/// <summary>
	/// Same shape as Stack6DW but with its own registration name. Changing keys or enum codes in
	/// one class does not change the other.
	/// </summary>
	[DriverModelObject(DriverModelObjectType.Module, "Stack12MTDescription")]
	public class Stack12MT : DynamicModule, IStack
	{
		internal Stack12MT() { }
		public static string TypeName
		{
			get { return "Stack12MTDescription"; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return (typeof(Stack12MT).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute); }
		}
		public Nullable<int> DeviceWriteMapId
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceWriteMapId", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Same conversion as Stack6DW.DeviceError_Enum, including the ArgumentException when
		/// DeviceError is not stored.
		/// </summary>
		public DeviceErrorOptions DeviceError_Enum
		{
			get
			{
				return (DeviceErrorOptions)Enum.Parse(typeof(DeviceErrorOptions), this.DeviceError.ToString());
			}
		}
		public Nullable<int> DeviceError
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceError", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// StartUp parses from "-1" here as well, and a missing DeviceState makes Enum.Parse throw.
		/// </summary>
		public DeviceStateOptions DeviceState_Enum
		{
			get
			{
				return (DeviceStateOptions)Enum.Parse(typeof(DeviceStateOptions), this.DeviceState.ToString());
			}
		}
		public Nullable<int> DeviceState
		{
			get
			{
				int value;
				if (this.TryGetValue<int>("DeviceState", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerOpenSpeed
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerOpenSpeed", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerOpenCurrent
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerOpenCurrent", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerCloseSpeed
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerCloseSpeed", out value))
				{
					return value;
				}
				return null;
			}
		}
		public Entities.Quantity DrawerCloseCurrent
		{
			get
			{
				Entities.Quantity value;
				if (this.TryGetValue<Entities.Quantity>("DrawerCloseCurrent", out value))
				{
					return value;
				}
				return null;
			}
		}
		/// <summary>
		/// Uses the same codes as Stack6DW, with no named members between 24 and 128.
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
			HalfbridgeADefect = 128,
			HalfbridgeBDefect = 129,
			PeltierDefect = 130,
			FanDefect = 131,
			TempSensDefect = 132
		}
		public enum DeviceStateOptions
		{
			StartUp = -1,
			NotReadyToSwitchOn = 0,
			ReadyToSwitchOn = 1,
			Operational = 2,
			FaultReactionActive = 3,
			FaultPending = 4
		}
	}
}
