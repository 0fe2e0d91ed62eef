/*
 * Gives typed, named access to the parameters of a W-drive machine object that also acts as a
 * plunger, a linear drive and a bus data publisher. Each property returns a new ParameterAccessor
 * keyed by a fixed string on this object, so the class holds no values of its own. Device status,
 * homing and calibration flags, motion limits and conversion factors are all reached the same way.
 * Unlike DriveZBasic, it carries Mounted and Unmounted variants of the encoder index, the
 * reference position and the hall sensor distance, plus a CheckPlunger flag. TypeName comes from
 * the ModelObject attribute through reflection.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "DriveWBasicDescription")]
	public class DriveWBasic : MachineObjectData, IPlunger, IPalDriveLinear, IPalDrive, IDataPublisher, IPalBusObject, IComposite
	{
		/// <summary>
		/// The constructor is internal and takes an existing data object, so instances are only
		/// created inside this assembly.
		/// </summary>
		internal DriveWBasic(MachineObjectData dataObject) : base(dataObject)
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
				// Only this class's own attribute is read, because inherit is false. Element 0
				// must exist, which the attribute above the class provides.
				return typeof(DriveWBasic).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}

		}

		/// <summary>
		/// Declared new, so it only applies when the caller's static type is DriveWBasic. A
		/// base-typed reference gets the untyped base result.
		/// </summary>
		public new DriveWBasic CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<DriveWBasic>();
		}

		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}

		/// <summary>
		/// Status values such as DeviceError, DeviceState, IsHomed, IsCalibrated and ActualPosition
		/// are exposed exactly like configuration values, and this class draws no line between
		/// them.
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

		/// <summary>
		/// The unsuffixed EncoderIndexPosition and ReferencePosition sit beside the Mounted and
		/// Unmounted variants further down. This class does not choose between them or copy one
		/// into another.
		/// </summary>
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
		/// There are four factors, one for each of length, velocity, acceleration and jerk. This
		/// class applies none of them to the values it exposes.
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

		public ParameterAccessor<double> IdxToEdgeTol
		{
			get
			{
				return new ParameterAccessor<double>(this, "IdxToEdgeTol");
			}
		}

		/// <summary>
		/// Each Mounted/Unmounted pair is stored as two independent parameters. Selecting the
		/// variant for the current state is left to callers.
		/// </summary>
		public ParameterAccessor<double> EncoderIndexPositionMounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "EncoderIndexPositionMounted");
			}
		}

		public ParameterAccessor<double> EncoderIndexPositionUnmounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "EncoderIndexPositionUnmounted");
			}
		}

		public ParameterAccessor<double> ReferencePositionMounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "ReferencePositionMounted");
			}
		}

		public ParameterAccessor<double> ReferencePositionUnmounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "ReferencePositionUnmounted");
			}
		}

		public ParameterAccessor<double> HallSensorRefDistMounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "HallSensorRefDistMounted");
			}
		}

		public ParameterAccessor<double> HallSensorRefDistUnmounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "HallSensorRefDistUnmounted");
			}
		}

		/// <summary>
		/// This is a stored flag only, and nothing in this class acts on it.
		/// </summary>
		public ParameterAccessor<bool> CheckPlunger
		{
			get
			{
				return new ParameterAccessor<bool>(this, "CheckPlunger");
			}
		}

		/// <summary>
		/// The upper and lower limits are separate stored doubles. No code here checks their order
		/// or relates them to AxisLength.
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
