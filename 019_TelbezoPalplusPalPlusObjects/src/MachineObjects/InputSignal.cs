using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// <para xml:lang="de">
	/// Diese Klasse beschreibt die Logik eines digitalen Eingangssignales. In Prozeduren können mit dem entsprechenden Ereignis Digitale Eingangswerte eines Geräts/Maschine eingelesen werden.
	/// </para>
	/// <para xml:lang="en"><P>
	/// This class encapsulates the logic of a digital input signal. 
	/// If a procedure contains the appropiate event digial input values of the machine/device can be read in.
	/// </P>
    /// <P>
	/// Parameter:
	/// </P>
    /// <UL style="margin-left:2em">
    /// <LI>BlockingTime: Sperrzeit des Eingangsignals in Millisekunden. In dieser Zeit kann das Signal nicht erneut eingelesen werden. 0 bedeutet ohne Sperrzeit, -1 bedeutet ohne Ende.
    /// Standard Wert ist 0.
    /// <LI>SignalOn: Sollwert, Logikausgang ein/aus
    /// </UL>
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class InputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher
    {
		/// <summary>
		/// Registered type name; copyable and creatable, so copies carry the same Source reference.
		/// </summary>
		public const string TypeName = "InputSignalDescription";
		#region construction

        internal InputSignal(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public InputSignal CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<InputSignal>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(InputSignal)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Zeigt auf das eigentliche Hardware Signal das mit dem *ReadInputSignal korrespondiert
        /// </summary>
		public ParameterAccessor<MachineObjectReference> Source
		{
			// Reference to the hardware signal actually read; this object only holds logical
			// settings for it.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
		}
      
		/// <summary>
		/// Sperrzeit eines Signales
		/// </summary>
		public ParameterAccessor<double> BlockingTime
		{
			// Milliseconds during which the input cannot be read again; 0 means no blocking, -1
			// means blocked without end; default 0.
			get { return new ParameterAccessor<double>(this, "BlockingTime"); }
		}

		/// <summary>
		/// Default Signalwert des Ausgangssignals, wenn der Wert nicht durch den *ReadOutputSignal eingestellt wird.
		/// </summary>
		public ParameterAccessor<bool> SignalOn
		{
			get { return new ParameterAccessor<bool>(this, "SignalOn"); }
		}
	}
}
