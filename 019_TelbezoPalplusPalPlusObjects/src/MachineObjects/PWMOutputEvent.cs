using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
	/// In Procedures kann der Scheduler die Spannung ausgeben
	/// </para>
	/// <para xml:lang="en"> <P>
	/// In procedures the scheduler is able to output voltage
	/// </P>
	/// Parameter:
	/// <UL style="margin-left:2em">
	/// <LI>SignalOn: Einschalten (True), Ausschalten (False)
	/// <LI>OutputVoltage: Die maximale Ausgangsspannung in Volt
	/// </UL>
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
	public class PWMOutputEvent : MachineObjectData, IUnique
	{
		/// <summary>
		/// Registered type name; the class is marked IUnique, unlike the other output events here.
		/// </summary>
		public const string TypeName = "PWMOutputEventDescription";
		#region construction

		internal PWMOutputEvent(MachineObjectData dataObject) : base(dataObject)
		{
		}

		public PWMOutputEvent CreateUpdateObject()
		{
			return PalPlusObjectsExtensions.ToModelObject<PWMOutputEvent>(base.CreateUpdateObject());
		}

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(PWMOutputEvent)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction

		public ParameterAccessor<bool> SignalOn
		{
			get { return new ParameterAccessor<bool>(this, "SignalOn"); }
		}

		/// <summary>
		/// Output voltage in volts per the class doc; SignalOn decides whether it is applied at
		/// all.
		/// </summary>
		public ParameterAccessor<double> OutputVoltage
		{
			get { return new ParameterAccessor<double>(this, "OutputVoltage"); }
		}
	}
}
