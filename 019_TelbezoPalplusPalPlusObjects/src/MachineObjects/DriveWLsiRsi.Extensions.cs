// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'DriveWLsiRsiDescription'.
	/// </summary>
	public partial class DriveWLsiRsi
	{
		/// <summary>
		/// Must match the name in the ModelObject attribute on this class; both name the same
		/// description type.
		/// </summary>
		public const string TypeName = "DriveWLsiRsiDescription";


		/// <summary>
		/// Gets the parameter 'DeviceWriteMapId'.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				// Every get makes a new accessor bound to this object and the parameter name. The
				// string must match the parameter name exactly, because the name is the key.
				return new ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}


		/// <summary>
		/// Gets the parameter 'DeviceError'.
		/// </summary>
		public ParameterAccessor<int> DeviceError
		{
			get
			{
				// DeviceError, DeviceState and DeviceWriteMapId are int parameters; their numeric
				// meanings are not defined in this class.
				return new ParameterAccessor<int>(this, "DeviceError");
			}
		}


		/// <summary>
		/// Gets the parameter 'DeviceState'.
		/// </summary>
		public ParameterAccessor<int> DeviceState
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceState");
			}
		}


		/// <summary>
		/// Gets the parameter 'DynRedFactor'.
		/// </summary>
		public ParameterAccessor<double> DynRedFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "DynRedFactor");
			}
		}


		/// <summary>
		/// Gets the parameter 'IsCalibrated'.
		/// </summary>
		public ParameterAccessor<bool> IsCalibrated
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsCalibrated");
			}
		}


		/// <summary>
		/// Gets the parameter 'IsHomed'.
		/// </summary>
		public ParameterAccessor<bool> IsHomed
		{
			get
			{
				return new ParameterAccessor<bool>(this, "IsHomed");
			}
		}


		/// <summary>
		/// Gets the parameter 'ActualPosition'.
		/// </summary>
		public ParameterAccessor<double> ActualPosition
		{
			get
			{
				// ActualPosition, ReferencePosition and EncoderIndexPosition are separate
				// parameters; setting one does nothing to the others in this class.
				return new ParameterAccessor<double>(this, "ActualPosition");
			}
		}


		/// <summary>
		/// Gets the parameter 'PositionErrorLimit'.
		/// </summary>
		public ParameterAccessor<double> PositionErrorLimit
		{
			get
			{
				return new ParameterAccessor<double>(this, "PositionErrorLimit");
			}
		}


		/// <summary>
		/// Gets the parameter 'ReferencePosition'.
		/// </summary>
		public ParameterAccessor<double> ReferencePosition
		{
			get
			{
				return new ParameterAccessor<double>(this, "ReferencePosition");
			}
		}


		/// <summary>
		/// Gets the parameter 'EncoderIndexPosition'.
		/// </summary>
		public ParameterAccessor<double> EncoderIndexPosition
		{
			get
			{
				return new ParameterAccessor<double>(this, "EncoderIndexPosition");
			}
		}


		/// <summary>
		/// Gets the parameter 'CollRetrDist'.
		/// </summary>
		public ParameterAccessor<double> CollRetrDist
		{
			get
			{
				// CollRetrDist and CollRetrVel are independent double parameters and are read
				// separately.
				return new ParameterAccessor<double>(this, "CollRetrDist");
			}
		}


		/// <summary>
		/// Gets the parameter 'CollRetrVel'.
		/// </summary>
		public ParameterAccessor<double> CollRetrVel
		{
			get
			{
				return new ParameterAccessor<double>(this, "CollRetrVel");
			}
		}


		/// <summary>
		/// Gets the parameter 'AxisLength'.
		/// </summary>
		public ParameterAccessor<double> AxisLength
		{
			get
			{
				// AxisLength, CheckAxisLimit and the upper and lower axis limits are stored as
				// separate parameters; nothing here checks that lower is below upper.
				return new ParameterAccessor<double>(this, "AxisLength");
			}
		}


		/// <summary>
		/// Gets the parameter 'CheckAxisLimit'.
		/// </summary>
		public ParameterAccessor<bool> CheckAxisLimit
		{
			get
			{
				return new ParameterAccessor<bool>(this, "CheckAxisLimit");
			}
		}


		/// <summary>
		/// Gets the parameter 'VelocityMax'.
		/// </summary>
		public ParameterAccessor<double> VelocityMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "VelocityMax");
			}
		}


		/// <summary>
		/// Gets the parameter 'AccelerationMax'.
		/// </summary>
		public ParameterAccessor<double> AccelerationMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "AccelerationMax");
			}
		}


		/// <summary>
		/// Gets the parameter 'DecelerationMax'.
		/// </summary>
		public ParameterAccessor<double> DecelerationMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "DecelerationMax");
			}
		}


		/// <summary>
		/// Gets the parameter 'JerkMax'.
		/// </summary>
		public ParameterAccessor<double> JerkMax
		{
			get
			{
				return new ParameterAccessor<double>(this, "JerkMax");
			}
		}


		/// <summary>
		/// Gets the parameter 'HomeDetCurr'.
		/// </summary>
		public ParameterAccessor<double> HomeDetCurr
		{
			get
			{
				return new ParameterAccessor<double>(this, "HomeDetCurr");
			}
		}


		/// <summary>
		/// Gets the parameter 'HomeSpd'.
		/// </summary>
		public ParameterAccessor<double> HomeSpd
		{
			get
			{
				return new ParameterAccessor<double>(this, "HomeSpd");
			}
		}


		/// <summary>
		/// Gets the parameter 'GearTransmissionRatio'.
		/// </summary>
		public ParameterAccessor<double> GearTransmissionRatio
		{
			get
			{
				// The gear ratio and the four conversion factors are plain doubles; this class
				// applies none of them to the position or motion values.
				return new ParameterAccessor<double>(this, "GearTransmissionRatio");
			}
		}


		/// <summary>
		/// Gets the parameter 'LengthConversionFactor'.
		/// </summary>
		public ParameterAccessor<double> LengthConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "LengthConversionFactor");
			}
		}


		/// <summary>
		/// Gets the parameter 'VelocityConversionFactor'.
		/// </summary>
		public ParameterAccessor<double> VelocityConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "VelocityConversionFactor");
			}
		}


		/// <summary>
		/// Gets the parameter 'AccelerationConversionFactor'.
		/// </summary>
		public ParameterAccessor<double> AccelerationConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "AccelerationConversionFactor");
			}
		}


		/// <summary>
		/// Gets the parameter 'JerkConversionFactor'.
		/// </summary>
		public ParameterAccessor<double> JerkConversionFactor
		{
			get
			{
				return new ParameterAccessor<double>(this, "JerkConversionFactor");
			}
		}


		/// <summary>
		/// Gets the parameter 'IdxToEdgeTol'.
		/// </summary>
		public ParameterAccessor<double> IdxToEdgeTol
		{
			get
			{
				return new ParameterAccessor<double>(this, "IdxToEdgeTol");
			}
		}


		/// <summary>
		/// Gets the parameter 'UpperAxisLimit'.
		/// </summary>
		public ParameterAccessor<double> UpperAxisLimit
		{
			get
			{
				// The upper and lower limits are independent doubles; the class does not check
				// their order.
				return new ParameterAccessor<double>(this, "UpperAxisLimit");
			}
		}


		/// <summary>
		/// Gets the parameter 'LowerAxisLimit'.
		/// </summary>
		public ParameterAccessor<double> LowerAxisLimit
		{
			get
			{
				return new ParameterAccessor<double>(this, "LowerAxisLimit");
			}
		}
	}
}
