/*
 * Exposes each named DriveZLsiRsi parameter as a typed ParameterAccessor built from this object
 * and a string key; a new accessor is made on every read. The list matches DriveZ up to
 * LowerAxisLimit, then replaces the Retract and ImpactForce keys with three SafeMove entries and
 * SpringForce. Key literals equal the property names but are written out separately, so renaming a
 * property does not change what it reads.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public partial class DriveZLsiRsi
	{
		#region ParameterDefinition Accessors

		/// <summary>
		/// Only the Device entries use int; IsCalibrated, IsHomed and CheckAxisLimit use bool; all
		/// others use double.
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

		/// <summary>
		/// PositionErrorLimit is a plain double key; any comparison with ActualPosition happens
		/// outside these getters.
		/// </summary>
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

		/// <summary>
		/// CollRetrDist and CollRetrVel stay under their names as they stand, as two unrelated
		/// double keys here.
		/// </summary>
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

		/// <summary>
		/// The friction and teaching keys repeat DriveZ's literals exactly, so both classes address
		/// parameters with identical names.
		/// </summary>
		public ParameterAccessor<double> FrictionSinCurrentAmplitude
		{
			get { return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude"); }
		}

		public ParameterAccessor<double> FrictionCompensationGain
		{
			get { return new ParameterAccessor<double>(this, "FrictionCompensationGain"); }
		}

		public ParameterAccessor<double> TeachingHelperCurrent
		{
			get { return new ParameterAccessor<double>(this, "TeachingHelperCurrent"); }
		}

		public ParameterAccessor<double> IdxToEdgeTol
		{
			get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
		}

		/// <summary>
		/// The axis limits sit beside CheckAxisLimit and AxisLength as independent keys; no range
		/// is enforced by these getters.
		/// </summary>
		public ParameterAccessor<double> UpperAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
		}

		public ParameterAccessor<double> LowerAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
		}

		/// <summary>
		/// SafeMoveDetectionLevel, SafeMoveRetractDistance and SafeMoveVelocity appear on this
		/// drive only; none is tied to the CollRetr pair or the limits in this class.
		/// </summary>
		public ParameterAccessor<double> SafeMoveDetectionLevel
		{
			get { return new ParameterAccessor<double>(this, "SafeMoveDetectionLevel"); }
		}

		public ParameterAccessor<double> SafeMoveRetractDistance
		{
			get { return new ParameterAccessor<double>(this, "SafeMoveRetractDistance"); }
		}

		public ParameterAccessor<double> SafeMoveVelocity
		{
			get { return new ParameterAccessor<double>(this, "SafeMoveVelocity"); }
		}

		/// <summary>
		/// SpringForce is also unique to DriveZLsiRsi and, like every entry, is read through a
		/// fresh accessor each time.
		/// </summary>
		public ParameterAccessor<double> SpringForce
		{
			get { return new ParameterAccessor<double>(this, "SpringForce"); }
		}

		#endregion
	}
}
