using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
	/// In Procedures können Spannungen eingelesen werden (Welt_K)
	/// </para>
	/// <para xml:lang="en"><P>
	/// In procedures voltages can be read in (World_K)
	/// </P>
	/// <UL style="margin-left:2em">
	/// <LI>ADCValue:  Wert des Eingangsspannungsignals als ADCValue.
	/// <LI>Voltage: Wert des Eingangsspannungsignals als Spannung.
	/// </UL>
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class ADCVoltageInputEvent : MachineObjectData
	{
		/// <summary>
		/// Lookup key for this machine object type; parameter names below are plain strings and
		/// must match the stored names exactly.
		/// </summary>
		public const string TypeName = "ADCVoltageInputEventDescription";
		#region construction

		internal ADCVoltageInputEvent(MachineObjectData dataObject) : base(dataObject)
		{
		}

		public ADCVoltageInputEvent CreateUpdateObject()
		{
			return PalPlusObjectsExtensions.ToModelObject<ADCVoltageInputEvent>(base.CreateUpdateObject());
		}

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(ADCVoltageInputEvent)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction

		/// <summary>
		/// Raw converter reading as int, kept alongside the converted Voltage; the two are separate
		/// parameters and nothing here keeps them consistent.
		/// </summary>
		public ParameterAccessor<int> ADCValue
		{
			get { return new ParameterAccessor<int>(this, "ADCValue"); }
		}

		public ParameterAccessor<double> Voltage
		{
			get { return new ParameterAccessor<double>(this, "Voltage"); }
		}
	}
}
