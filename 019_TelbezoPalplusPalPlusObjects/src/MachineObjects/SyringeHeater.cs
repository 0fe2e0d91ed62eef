using System.Xml.Serialization ;
using Telbezo.Palplus.Base ;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi ;
using Telbezo.Palplus.Base.ParameterFramework ;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// Implementation of data class <code>SyringeHeater</code>.
	///
	/// <see>ITemperatureControl</see>
	/// <see>IDataPublisher</see>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, "SyringeHeaterDescription")]
	public class SyringeHeater : MachineObjectData, ICalibratableTemperatureControl
	{
		#region constants
		/// <summary>
		/// Must equal the type name in the ModelObject attribute on this class. Change both
		/// literals together.
		/// </summary>
		public const string TypeName = "SyringeHeaterDescription";
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so only this assembly can create the wrapper. It reuses the parameter data of
		/// the given MachineObjectData.
		/// </summary>
		internal SyringeHeater(MachineObjectData dataObject)
			: base(dataObject)
		{
		}
			#endregion

		#region methods
		/// <summary>
		/// Creates a copy of this object to be used to update machine object after calibration/teaching.
		///
		/// </summary>
		///
		/// <returns>copy of this ModelObject.</returns>
		public SyringeHeater CreateUpdateObject()
		{
			// Converts the untyped base copy back to SyringeHeater, so calibration values can be
			// written through the typed accessors.
			return base.CreateUpdateObject().ToModelObject<SyringeHeater>();
		}
		#endregion

		#region properties
		/// <summary>
		/// Return the <c>ModelObjectAttribute</c> for this type.
		/// </summary>
		private static ModelObjectAttribute Metadata
		{
			get
			{
				// Inherit is false, so only this class's own attribute is read. The reflection
				// lookup is repeated on every access.
				object[] attributes = typeof(SyringeHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false);
				// Throws IndexOutOfRangeException if the ModelObject attribute is removed.
				return attributes[0] as ModelObjectAttribute;
			}
		}
		/// <summary>
		/// Accessor for Parameter <code>MaxTemperature</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> MaxTemperature
		{
			// MaxTemperature and MinTemperature are separate keys. Nothing here checks that the
			// minimum stays below the maximum or that the setpoint lies between them.
			get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>MinTemperature</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> MinTemperature
		{
			get { return new ParameterAccessor<double>(this, "MinTemperature"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>StandbyTemperature</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> StandbyTemperature
		{
			get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>ActualTemperature</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> ActualTemperature
		{
			// ActualTemperature is stored as an ordinary optional parameter, like the settings
			// around it.
			get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>TemperatureSetpoint</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> TemperatureSetpoint
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>TemperatureSensorOffset</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> TemperatureSensorOffset
		{
			// Offset and gain are plain doubles with no range check here. Every parameter in this
			// class is marked not mandatory.
			get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>TemperatureSensorGain</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<double> TemperatureSensorGain
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>StandbyTempControl</code>
		/// </summary>
		[ParameterLengthAttribute(ComboBoxLength.L_250)]
		[Parameter(Mandatory=false)]
		public ParameterAccessor<bool> StandbyTempControl
		{
			get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationTemperature1</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<double> CalibrationTemperature1
		{
			// The two calibration temperatures carry no ParameterLength attribute, unlike the
			// other parameters of the heater.
			get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
		}
		/// <summary>
		/// Accessor for Parameter <code>CalibrationTemperature2</code>
		/// </summary>
		[Parameter(Mandatory = false)]
		public ParameterAccessor<double> CalibrationTemperature2
		{
			get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
		}
		#endregion
	}
}
