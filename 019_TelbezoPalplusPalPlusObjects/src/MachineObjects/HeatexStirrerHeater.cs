/*
 * Presents a machine-object record as a typed heater, registered as
 * HeatexStirrerHeaterDescription. It exposes device status codes, temperature setpoint and limits,
 * standby settings and sensor calibration values. Each property returns a new ParameterAccessor
 * keyed by a literal name and bound to this object, so the class holds no state of its own.
 * Several keys, such as ActualTemperature, TemperatureSetpoint, StandbyTemperature and
 * StandbyTempControl, are the same names HeatexStirrer uses.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;

	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class HeatexStirrerHeater : MachineObjectData, IDataPublisher, ICalibratableTemperatureControl
	{
		public const string TypeName = "HeatexStirrerHeaterDescription";

		/// <summary>
		/// Internal constructor: only this assembly can wrap a record as this type, and the record
		/// is passed to the base as is.
		/// </summary>
		internal HeatexStirrerHeater(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Rewraps the base update object as a HeatexStirrerHeater.
		/// </summary>
		public HeatexStirrerHeater CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<HeatexStirrerHeater>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// Reflection runs on every read. Index 0 is the ModelObject attribute declared on
				// this class, and inherited attributes are excluded.
				return typeof(HeatexStirrerHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// DeviceWriteMapId, DeviceError and DeviceState are plain ints. This class attaches no
		/// meaning to their values.
		/// </summary>
		public ParameterAccessor<int> DeviceWriteMapId
		{
			get
			{
				return new ParameterAccessor<int>(this, "DeviceWriteMapId");
			}
		}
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
		public ParameterAccessor<double> ActualTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "ActualTemperature");
			}
		}
		/// <summary>
		/// TemperatureSetpoint is not clamped to MinTemperature or MaxTemperature here; the three
		/// values are independent accessors.
		/// </summary>
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSetpoint");
			}
		}
		public ParameterAccessor<double> MaxTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "MaxTemperature");
			}
		}
		public ParameterAccessor<double> MinTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "MinTemperature");
			}
		}
		public ParameterAccessor<double> StandbyTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "StandbyTemperature");
			}
		}
		/// <summary>
		/// CalibrationTemperature1 and CalibrationTemperature2 are separate keys, and this class
		/// neither pairs nor orders them.
		/// </summary>
		public ParameterAccessor<double> CalibrationTemperature1
		{
			get
			{
				return new ParameterAccessor<double>(this, "CalibrationTemperature1");
			}
		}
		public ParameterAccessor<double> CalibrationTemperature2
		{
			get
			{
				return new ParameterAccessor<double>(this, "CalibrationTemperature2");
			}
		}
		/// <summary>
		/// Offset and gain are stored as two independent parameters. This class does not combine
		/// either of them with ActualTemperature.
		/// </summary>
		public ParameterAccessor<double> TemperatureSensorOffset
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSensorOffset");
			}
		}
		public ParameterAccessor<double> TemperatureSensorGain
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSensorGain");
			}
		}
		public ParameterAccessor<bool> StandbyTempControl
		{
			get
			{
				return new ParameterAccessor<bool>(this, "StandbyTempControl");
			}
		}
	}
}
