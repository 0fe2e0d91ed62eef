/*
 * Presents a machine-object record as a typed stirrer, registered as HeatexStirrerDescription. It
 * exposes a vial-type reference, a MaxIndex and temperature values through ParameterAccessor
 * objects that are built on each read. Its temperature keys match those on HeatexStirrerHeater,
 * but every accessor is bound to the object that created it.
 */
namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.Base.Mathematics;
	using Telbezo.Palplus.Base.ParameterFramework;
	using Telbezo.Palplus.PalPlusApi;
    
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class HeatexStirrer : MachineObjectData, IObstacle, ITeachTarget, IVolatileObjectFactory, IStirrer, IRotator, IObjectContainer
	{
		public const string TypeName = "HeatexStirrerDescription";

		/// <summary>
		/// Internal, so only this assembly wraps records as HeatexStirrer. The record goes
		/// unchanged to the base.
		/// </summary>
		internal HeatexStirrer(MachineObjectData dataObject)
			:base(dataObject)
		{
		}

		/// <summary>
		/// Converts the base update object back to HeatexStirrer through ToModelObject.
		/// </summary>
		public HeatexStirrer CreateUpdateObject()
		{
			return base.CreateUpdateObject().ToModelObject<HeatexStirrer>();
		}

		static ModelObjectAttribute Metadata
		{
			get
			{
				// A reflection lookup with inherit false, repeated on each access.
				return typeof(HeatexStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}

		/// <summary>
		/// Holds a MachineObjectReference rather than an embedded object.
		/// </summary>
		public ParameterAccessor<MachineObjectReference> VialType
		{
			get
			{
				return new ParameterAccessor<MachineObjectReference>(this, "VialType");
			}
		}
		public ParameterAccessor<int> MaxIndex
		{
			get
			{
				return new ParameterAccessor<int>(this, "MaxIndex");
			}
		}
		public ParameterAccessor<double> StandbyTemperature
		{
			get
			{
				return new ParameterAccessor<double>(this, "StandbyTemperature");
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
		/// Nothing in this class checks the setpoint against any limit.
		/// </summary>
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get
			{
				return new ParameterAccessor<double>(this, "TemperatureSetpoint");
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
