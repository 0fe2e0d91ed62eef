using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// <para xml:lang="de">
	/// Diese Klasse beschreibt die Logik eines digitalen Ausgangssignales. In Prozeduren können mit dem entsprechenden Ereignis digitale Ausgangswerte eines Geräts/Maschine gesetzt werden.
	/// </para>
	/// <para xml:lang="en"><P>
	/// This class encapsulates the logic of a digital output signal. 
	/// If a procedure contains the appropiate event digial output values of the machine/device can be set.
	/// </P>
    /// <P>
	/// Parameter:
	/// </P>
    /// <UL style="margin-left:2em">
    /// <LI>PulseDuration: Der Ruhezustand einen Signales. Standard Wert ist 0 ist. Kann für einen Ausgangswert nur einmal vergeben werden.
    /// <LI>SignalOn:Sollwert, Logikausgang ein/aus
    /// </UL>
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class OutputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher, IChangeableParamSet
    {
		/// <summary>
		/// Registered type name; its parameter set can be changed at runtime via
		/// IChangeableParamSet.
		/// </summary>
		public const string TypeName = "OutputSignalDescription";
		#region construction

        internal OutputSignal(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public OutputSignal CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<OutputSignal>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(OutputSignal)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Zeigt auf das eigentliche Hardware Signal das mit dem *SetOutputSignal korrespondiert
        /// </summary>
		public ParameterAccessor<MachineObjectReference> Destination
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "Destination"); }
		}

        /// <summary>
        /// Zeigt auf ein accessory Hardware Signal das mit dem *SetOutputSignal korrespondiert
        /// </summary>
		public ParameterAccessor<MachineObjectReference> DestinationAux
		{
			// Optional second hardware signal driven together with Destination by the set-output
			// event.
			get { return new ParameterAccessor<MachineObjectReference>(this, "DestinationAux"); }
		}
        
		/// <summary>
		/// Ruhezustand Zeit eines Signales
		/// </summary>
		public ParameterAccessor<double> PulseDuration
		{
			// Default 0; per the class doc a value may be assigned only once for an output.
			get { return new ParameterAccessor<double>(this, "PulseDuration"); }
		}

		/// <summary>
		/// Default Signalwert des Ausgangssignals, wenn der Wert nicht durch den *SetOutputSignal eingestellt wird.
		/// </summary>
		public ParameterAccessor<bool> SignalOn
		{
			// Used only when no set-output event supplies a value.
			get { return new ParameterAccessor<bool>(this, "SignalOn"); }
		}
	}
}
