// DO NOT MODIFY THIS FILE, IT'S GENERATED

using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Model object 'DriveVDescription'.
	/// </summary>
	public partial class DriveV
	{
		/// <summary>
		/// Must stay equal to the name given in this class's ModelObject attribute.
		/// </summary>
		public const string TypeName = "DriveVDescription";


		/// <summary>
		/// Gets the parameter 'DeviceWriteMapId'.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				// Each call returns a new accessor keyed by the parameter name string. Renaming
				// the string changes which stored parameter is read.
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
				// DynRedFactor is an unscaled double; this class places no range on it.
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
				// DriveV also has mounted and unmounted encoder index positions next to
				// EncoderIndexPosition; this class does not link the three.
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
				// The gear ratio and conversion factors are stored only; no unit conversion
				// happens in this class.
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
		/// Gets the parameter 'EncoderIndexPositionMounted'.
		/// </summary>
		public ParameterAccessor<double> EncoderIndexPositionMounted
		{
			get
			{
				// Mounted and unmounted variants are distinct parameter names, and each keeps its
				// own value.
				return new ParameterAccessor<double>(this, "EncoderIndexPositionMounted");
			}
		}


		/// <summary>
		/// Gets the parameter 'EncoderIndexPositionUnmounted'.
		/// </summary>
		public ParameterAccessor<double> EncoderIndexPositionUnmounted
		{
			get
			{
				return new ParameterAccessor<double>(this, "EncoderIndexPositionUnmounted");
			}
		}


		/// <summary>
		/// Gets the parameter 'UpperAxisLimit'.
		/// </summary>
		public ParameterAccessor<double> UpperAxisLimit
		{
			get
			{
				// Nothing here enforces the order of the upper and lower limits.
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


		/// <summary>
		/// Gets the parameter 'ImpactForce'.
		/// </summary>
		public ParameterAccessor<double> ImpactForce
		{
			get
			{
				// ImpactForce, ImpactBoost and ImpactBoostTime exist only on DriveV, not on
				// DriveWLsiRsi.
				return new ParameterAccessor<double>(this, "ImpactForce");
			}
		}


		/// <summary>
		/// Gets the parameter 'ImpactBoost'.
		/// </summary>
		public ParameterAccessor<double> ImpactBoost
		{
			get
			{
				return new ParameterAccessor<double>(this, "ImpactBoost");
			}
		}


		/// <summary>
		/// Gets the parameter 'ImpactBoostTime'.
		/// </summary>
		public ParameterAccessor<double> ImpactBoostTime
		{
			get
			{
				return new ParameterAccessor<double>(this, "ImpactBoostTime");
			}
		}
	}
}
