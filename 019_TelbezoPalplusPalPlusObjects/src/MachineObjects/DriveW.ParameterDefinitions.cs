/*
 * Exposes each named DriveW parameter as a typed ParameterAccessor built from this object and a
 * string key. Every getter constructs a new accessor on each read, so nothing is cached here and a
 * caller that needs one repeatedly can keep the returned accessor. The key strings match the
 * property names one for one, yet they are separate literals: renaming a property leaves its key
 * unchanged. Besides the parameters shared by the drives, this one has mounted and unmounted
 * position pairs, CheckPlunger and three Impact parameters.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public partial class DriveW
	{
		#region ParameterDefinition Accessors

		/// <summary>
		/// The three Device parameters use int accessors, the only integer-typed entries in this
		/// list.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
		}

		public ParameterAccessor<int> DeviceError
		{
			get { return new ParameterAccessor<int>(this, "DeviceError"); }
		}

		public ParameterAccessor<int> DeviceState
		{
			get { return new ParameterAccessor<int>(this, "DeviceState"); }
		}

		public ParameterAccessor<double> DynRedFactor
		{
			get { return new ParameterAccessor<double>(this, "DynRedFactor"); }
		}

		/// <summary>
		/// IsCalibrated and IsHomed are bool accessors, as are CheckAxisLimit and CheckPlunger
		/// further down; every other parameter is a double.
		/// </summary>
		public ParameterAccessor<bool> IsCalibrated
		{
			get { return new ParameterAccessor<bool>(this, "IsCalibrated"); }
		}

		public ParameterAccessor<bool> IsHomed
		{
			get { return new ParameterAccessor<bool>(this, "IsHomed"); }
		}

		public ParameterAccessor<double> ActualPosition
		{
			get { return new ParameterAccessor<double>(this, "ActualPosition"); }
		}

		public ParameterAccessor<double> PositionErrorLimit
		{
			get { return new ParameterAccessor<double>(this, "PositionErrorLimit"); }
		}

		public ParameterAccessor<double> ReferencePosition
		{
			get { return new ParameterAccessor<double>(this, "ReferencePosition"); }
		}

		public ParameterAccessor<double> EncoderIndexPosition
		{
			get { return new ParameterAccessor<double>(this, "EncoderIndexPosition"); }
		}

		public ParameterAccessor<double> CollRetrDist
		{
			get { return new ParameterAccessor<double>(this, "CollRetrDist"); }
		}

		public ParameterAccessor<double> CollRetrVel
		{
			get { return new ParameterAccessor<double>(this, "CollRetrVel"); }
		}

		public ParameterAccessor<double> AxisLength
		{
			get { return new ParameterAccessor<double>(this, "AxisLength"); }
		}

		public ParameterAccessor<bool> CheckAxisLimit
		{
			get { return new ParameterAccessor<bool>(this, "CheckAxisLimit"); }
		}

		public ParameterAccessor<double> VelocityMax
		{
			get { return new ParameterAccessor<double>(this, "VelocityMax"); }
		}

		public ParameterAccessor<double> AccelerationMax
		{
			get { return new ParameterAccessor<double>(this, "AccelerationMax"); }
		}

		public ParameterAccessor<double> DecelerationMax
		{
			get { return new ParameterAccessor<double>(this, "DecelerationMax"); }
		}

		public ParameterAccessor<double> JerkMax
		{
			get { return new ParameterAccessor<double>(this, "JerkMax"); }
		}

		public ParameterAccessor<double> HomeDetCurr
		{
			get { return new ParameterAccessor<double>(this, "HomeDetCurr"); }
		}

		public ParameterAccessor<double> HomeSpd
		{
			get { return new ParameterAccessor<double>(this, "HomeSpd"); }
		}

		/// <summary>
		/// The gear ratio and the four ConversionFactor entries are separate parameters; nothing in
		/// this class combines them.
		/// </summary>
		public ParameterAccessor<double> GearTransmissionRatio
		{
			get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); }
		}

		public ParameterAccessor<double> LengthConversionFactor
		{
			get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); }
		}

		public ParameterAccessor<double> VelocityConversionFactor
		{
			get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); }
		}

		public ParameterAccessor<double> AccelerationConversionFactor
		{
			get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); }
		}

		public ParameterAccessor<double> JerkConversionFactor
		{
			get { return new ParameterAccessor<double>(this, "JerkConversionFactor"); }
		}

		public ParameterAccessor<double> IdxToEdgeTol
		{
			get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
		}

		/// <summary>
		/// Mounted and Unmounted variants sit beside the plain EncoderIndexPosition and
		/// ReferencePosition keys as distinct parameters; this class does not pick between them.
		/// </summary>
		public ParameterAccessor<double> EncoderIndexPositionMounted
		{
			get { return new ParameterAccessor<double>(this, "EncoderIndexPositionMounted"); }
		}

		public ParameterAccessor<double> EncoderIndexPositionUnmounted
		{
			get { return new ParameterAccessor<double>(this, "EncoderIndexPositionUnmounted"); }
		}

		public ParameterAccessor<double> ReferencePositionMounted
		{
			get { return new ParameterAccessor<double>(this, "ReferencePositionMounted"); }
		}

		public ParameterAccessor<double> ReferencePositionUnmounted
		{
			get { return new ParameterAccessor<double>(this, "ReferencePositionUnmounted"); }
		}

		/// <summary>
		/// The HallSensorRefDist pair exists only on DriveW among these drive classes.
		/// </summary>
		public ParameterAccessor<double> HallSensorRefDistMounted
		{
			get { return new ParameterAccessor<double>(this, "HallSensorRefDistMounted"); }
		}

		public ParameterAccessor<double> HallSensorRefDistUnmounted
		{
			get { return new ParameterAccessor<double>(this, "HallSensorRefDistUnmounted"); }
		}

		/// <summary>
		/// CheckPlunger appears on DriveW only, the one drive class that also implements IPlunger.
		/// </summary>
		public ParameterAccessor<bool> CheckPlunger
		{
			get { return new ParameterAccessor<bool>(this, "CheckPlunger"); }
		}

		/// <summary>
		/// UpperAxisLimit and LowerAxisLimit are independent doubles; no ordering between them is
		/// enforced here.
		/// </summary>
		public ParameterAccessor<double> UpperAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
		}

		public ParameterAccessor<double> LowerAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
		}

		public ParameterAccessor<double> ImpactForce
		{
			get { return new ParameterAccessor<double>(this, "ImpactForce"); }
		}

		/// <summary>
		/// ImpactBoost and ImpactBoostTime are present only on DriveW, while ImpactForce is shared
		/// with DriveZ.
		/// </summary>
		public ParameterAccessor<double> ImpactBoost
		{
			get { return new ParameterAccessor<double>(this, "ImpactBoost"); }
		}

		public ParameterAccessor<double> ImpactBoostTime
		{
			get { return new ParameterAccessor<double>(this, "ImpactBoostTime"); }
		}

		#endregion
	}
}
