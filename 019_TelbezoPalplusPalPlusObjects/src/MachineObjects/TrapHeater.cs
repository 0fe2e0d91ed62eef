/*
 * Gives typed access to a machine object registered under "TrapHeaterDescription", implementing
 * ITemperatureControl and IDataPublisher. It exposes double temperature parameters and one bool
 * flag through ParameterAccessor keys. Wrapping, update-copy conversion and the attribute lookup
 * follow the same pattern as the other machine objects.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	[ModelObject(ModelObjectType.MachineObject, "TrapHeaterDescription")]
	public partial class TrapHeater: MachineObjectData, ITemperatureControl, IDataPublisher
	{
		/// <summary>
		/// Same string as the attribute's description key; the two literals must be kept equal.
		/// </summary>
		public new const string TypeName = "TrapHeaterDescription";
		
		internal TrapHeater(MachineObjectData dataObject) : base(dataObject) { }

		/// <summary>
		/// Converts the base update copy to TrapHeater so it exposes these accessors.
		/// </summary>
		public new TrapHeater CreateUpdateObject()
		{
			return (base.CreateUpdateObject()).ToModelObject<TrapHeater>();
		}
		
		/// <summary>
		/// Returns this class's own ModelObject attribute; index 0 would throw if it were removed.
		/// </summary>
		static ModelObjectAttribute Metadata { get { return typeof(TrapHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; } }
		/// <summary>
		/// Max and Min are independent keys; nothing here checks that the setpoint or standby value
		/// lies between them.
		/// </summary>
		public ParameterAccessor<double> MaxTemperature
		{
			get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
		}
	
		public ParameterAccessor<double> MinTemperature
		{
			get { return new ParameterAccessor<double>(this, "MinTemperature"); }
		}
	
		public ParameterAccessor<double> StandbyTemperature
		{
			get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
		}
	
		public ParameterAccessor<double> ActualTemperature
		{
			get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
		}
	
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
		}
	
		/// <summary>
		/// Offset and gain are stored as plain doubles; this class never applies them to
		/// ActualTemperature.
		/// </summary>
		public ParameterAccessor<double> TemperatureSensorOffset
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
		}
	
		public ParameterAccessor<double> TemperatureSensorGain
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
		}
	
		public ParameterAccessor<bool> StandbyTempControl
		{
			get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
		}
		
	}
		
}
