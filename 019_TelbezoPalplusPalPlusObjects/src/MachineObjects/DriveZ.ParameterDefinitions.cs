/*
 * Exposes each named DriveZ parameter as a typed ParameterAccessor built from this object and a
 * string key, constructing a new accessor on every read. Beyond the common drive list it adds the
 * friction pair, TeachingHelperCurrent, the Retract pair and ImpactForce, and it has no
 * RailLength. The friction and teaching keys recur, as separate literals, on DriveZLsiRsi.
 */
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public partial class DriveZ
	{
		#region ParameterDefinition Accessors

		/// <summary>
		/// The Device entries are the only int accessors; IsCalibrated, IsHomed and CheckAxisLimit
		/// are bool and the remainder double.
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

		/// <summary>
		/// AxisLength, the CheckAxisLimit flag and the later Upper and Lower limits are four
		/// independent keys; this class applies no check between them.
		/// </summary>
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
		/// GearTransmissionRatio and the four ConversionFactor entries are separate keys; the
		/// getters return accessors only and compute nothing.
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

		/// <summary>
		/// FrictionSinCurrentAmplitude and FrictionCompensationGain are present on DriveZ and
		/// DriveZLsiRsi only.
		/// </summary>
		public ParameterAccessor<double> FrictionSinCurrentAmplitude
		{
			get { return new ParameterAccessor<double>(this, "FrictionSinCurrentAmplitude"); }
		}

		public ParameterAccessor<double> FrictionCompensationGain
		{
			get { return new ParameterAccessor<double>(this, "FrictionCompensationGain"); }
		}

		/// <summary>
		/// TeachingHelperCurrent is likewise shared with DriveZLsiRsi and absent from the other
		/// drives.
		/// </summary>
		public ParameterAccessor<double> TeachingHelperCurrent
		{
			get { return new ParameterAccessor<double>(this, "TeachingHelperCurrent"); }
		}

		public ParameterAccessor<double> IdxToEdgeTol
		{
			get { return new ParameterAccessor<double>(this, "IdxToEdgeTol"); }
		}

		public ParameterAccessor<double> UpperAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "UpperAxisLimit"); }
		}

		public ParameterAccessor<double> LowerAxisLimit
		{
			get { return new ParameterAccessor<double>(this, "LowerAxisLimit"); }
		}

		/// <summary>
		/// RetractDelay and RetractDistance are DriveZ-only keys, distinct from CollRetrDist and
		/// CollRetrVel above.
		/// </summary>
		public ParameterAccessor<double> RetractDelay
		{
			get { return new ParameterAccessor<double>(this, "RetractDelay"); }
		}

		public ParameterAccessor<double> RetractDistance
		{
			get { return new ParameterAccessor<double>(this, "RetractDistance"); }
		}

		/// <summary>
		/// ImpactForce uses the same key string as on DriveW, but each class reads it through its
		/// own accessor bound to its own instance.
		/// </summary>
		public ParameterAccessor<double> ImpactForce
		{
			get { return new ParameterAccessor<double>(this, "ImpactForce"); }
		}

		#endregion
	}
}
