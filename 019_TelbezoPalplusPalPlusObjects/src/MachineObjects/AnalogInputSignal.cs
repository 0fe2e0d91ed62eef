using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    ///	<para xml:lang="de">
    ///	Diese Klasse beschreibt die Logik eines analogen Eingangssignales. In Prozeduren können mit dem entsprechenden Ereignis analoge Eingangswerten eines Geräts/Maschine eingelesen werden.
    ///	</para>
    ///	<para xml:lang="en">This class encapsulates the logic of a analog input signal.
    ///	If a procedure contains the appropriate event analog input values of the machine/device can be read in.
    /// </para>
    /// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class AnalogInputSignal : MachineObjectData, ICopyable, ICreatable, IDataPublisher, IChangeableParamSet
    {
		/// <summary>
		/// Registered type name; one input exposes Temperature, Voltage and ADCValue as separate
		/// parameters, and which ones are meaningful depends on the Source hardware.
		/// </summary>
		public const string TypeName = "AnalogInputSignalDescription";
		#region construction

        internal AnalogInputSignal(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public AnalogInputSignal CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<AnalogInputSignal>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(AnalogInputSignal)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Zeigt auf das eigentliche Hardware Signal das mit dem *ReadAnalogValue korrespondiert
        /// </summary>
		public ParameterAccessor<MachineObjectReference> Source
		{
			// Reference to the hardware signal behind the read-analog event.
			get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
		}

        /// <summary>
        /// Temperatur am Eingang.
        /// </summary>
        public ParameterAccessor<double> Temperature
        {
            get { return new ParameterAccessor<double>(this, "Temperature"); }
        }

        /// <summary>
        /// Spannung am Eingang.
        /// </summary>
        public ParameterAccessor<double> Voltage
        {
            get { return new ParameterAccessor<double>(this, "Voltage"); }
        }

        /// <summary>
        /// ADCValue am Eingang.
        /// </summary>
        public ParameterAccessor<int> ADCValue
        {
            // Raw integer converter value; Voltage and Temperature are independent double
            // parameters.
            get { return new ParameterAccessor<int>(this, "ADCValue"); }
        }

	}
}
