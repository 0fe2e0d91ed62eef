/*
 * Gives typed, named access to the parameters of a Z-drive machine object that acts as a linear
 * drive and bus data publisher, but not as a plunger. Each property returns a new
 * ParameterAccessor keyed by a fixed string on this object, so every value lives in the underlying
 * MachineObjectData. It shares most names with DriveWBasic but has no Mounted/Unmounted variants.
 * In their place it adds friction and teaching-helper current parameters. TypeName comes from the
 * ModelObject attribute through reflection.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "DriveZBasicDescription")]
	public class DriveZBasic : MachineObjectData, IPalDriveLinear, IPalDrive, IDataPublisher, IPalBusObject, IComposite
	{
		/// <summary>
		/// The constructor is internal and wraps an existing data object, so this assembly controls
		/// where instances come from.
		/// </summary>
		internal DriveZBasic(MachineObjectData dataObject) : base(dataObject)
		{
		}

		public static string TypeName
		{
			get
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Inherit is false, so the lookup sees only the attribute on DriveZBasic itself.
				// Index 0 assumes that attribute is there.
				return typeof(DriveZBasic).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		/// <summary>
		/// Hides the base method with new rather than overriding it, so the typed result is
		/// returned only when the call is made on a DriveZBasic-typed reference.
		/// </summary>
		public new DriveZBasic CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<DriveZBasic>();
		}

		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}

		/// <summary>
		/// Status values (error, state, homed and calibrated flags, and position) go through the
		/// same accessor pattern as the configuration values that follow.
		/// </summary>
		public ParameterAccessor<int> DeviceError
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceError");
			}
		}

		public ParameterAccessor<int> DeviceState
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceState");
			}
		}

		public ParameterAccessor<double> DynRedFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "DynRedFactor");
			}
		}

		public ParameterAccessor<bool> IsCalibrated
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsCalibrated");
			}
		}

		public ParameterAccessor<bool> IsHomed
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsHomed");
			}
		}

		public ParameterAccessor<double> ActualPosition
		{
			get
			{
				return new ParameterAccessor<double>(this, "ActualPosition");
			}
		}

		public ParameterAccessor<double> PositionErrorLimit
		{
			get
			{
				return new ParameterAccessor<double>(this, "PositionErrorLimit");
			}
		}

		public ParameterAccessor<double> ReferencePosition
		{
			get
			{
				return new ParameterAccessor<double>(this, "ReferencePosition");
			}
		}

		public ParameterAccessor<double> EncoderIndexPosition
		{
			get
			{
				return new ParameterAccessor<double>(this, "EncoderIndexPosition");
			}
		}

		public ParameterAccessor<double> CollRetrDist
		{
			get
			{
				return new ParameterAccessor<double>(this, "CollRetrDist");
			}
		}

		public ParameterAccessor<double> CollRetrVel
		{
			get
			{
				return new ParameterAccessor<double>(this, "CollRetrVel");
			}
		}

		public ParameterAccessor<double> AxisLength
		{
			get
			{
				return new ParameterAccessor<double>(this, "AxisLength");
			}
		}

		public ParameterAccessor<double> VelocityMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "VelocityMax");
			}
		}

		public ParameterAccessor<double> AccelerationMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "AccelerationMax");
			}
		}

		public ParameterAccessor<double> DecelerationMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "DecelerationMax");
			}
		}

		public ParameterAccessor<double> JerkMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "JerkMax");
			}
		}

		public ParameterAccessor<double> HomeDetCurr
		{
			get
			{
				return new ParameterAccessor<double>(this, "HomeDetCurr");
			}
		}

		public ParameterAccessor<double> HomeSpd
		{
			get
			{
				return new ParameterAccessor<double>(this, "HomeSpd");
			}
		}

		public ParameterAccessor<double> GearTransmissionRatio
		{
			get
			{
				return new ParameterAccessor<double>(this, "GearTransmissionRatio");
			}
		}

		/// <summary>
		/// The four conversion factors match the four motion quantities above, but none of them is
		/// applied inside this class.
		/// </summary>
		public ParameterAccessor<double> LengthConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "LengthConversionFactor");
			}
		}

		public ParameterAccessor<double> VelocityConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "VelocityConversionFactor");
			}
		}

		public ParameterAccessor<double> AccelerationConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "AccelerationConversionFactor");
			}
		}

		public ParameterAccessor<double> JerkConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "JerkConversionFactor");
			}
		}

		/// <summary>
		/// These three parameters have no counterpart in DriveWBasic. They are plain stored doubles
		/// with no derivation here.
		/// </summary>
		public ParameterAccessor<double> FrictionSinCurrentAmplitude
		{
			get
			{
				return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude");
			}
		}

		public ParameterAccessor<double> FrictionCompensationGain
		{
			get
			{
				return new ParameterAccessor<double>(this, "FrictionCompensationGain");
			}
		}

		public ParameterAccessor<double> TeachingHelperCurrent
		{
			get
			{
				return new ParameterAccessor<double>(this, "TeachingHelperCurrent");
			}
		}

		public ParameterAccessor<double> IdxToEdgeTol
		{
			get
			{
				return new ParameterAccessor<double>(this, "IdxToEdgeTol");
			}
		}

		/// <summary>
		/// The two limits are stored independently. Nothing here enforces that lower is below upper
		/// or that they fit within AxisLength.
		/// </summary>
		public ParameterAccessor<double> UpperAxisLimit
		{
			get
			{
				return new ParameterAccessor<double>(this, "UpperAxisLimit");
			}
		}

		public ParameterAccessor<double> LowerAxisLimit
		{
			get
			{
				return new ParameterAccessor<double>(this, "LowerAxisLimit");
			}
		}

	}
}
