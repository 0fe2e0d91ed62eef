using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
    /// Diese Klasse beschreibt Temperatur Ausgabeereignisse. Es wird Soll- und Isttemperatur vorgegeben.
    /// </para>
	/// <para xml:lang="en"><P>
	/// This class encapsulates temperature output events and offers preset setpoint
	/// (TemperatureSetpoint) and actual (ActualTemperature)
	/// temperature values.</P>
    /// <P>
	/// Parameter:
	/// </P>
    /// <UL style="margin-left:2em">
    ///     <LI>SignalOn: Ist die Temperaturregelung aktiv (true, false)
    ///     <LI>TemperatureSetpoint: Soll-Temperaturwert
    ///     <LI>ActualTemperature: Ist-Temperaturwert
    ///</UL>
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TemperatureControlEvent : MachineObjectData, IDataPublisher, ICalibratableTemperatureControl
    {
		/// <summary>
		/// Registered type name; this class implements the calibratable temperature control
		/// interface, so the calibration and sensor parameters below are part of that contract.
		/// </summary>
		public const string TypeName = "TemperatureControlEventDescription";
		#region construction

        /// <summary>
        /// Internal so instances are only created by the model framework from an existing data
        /// object.
        /// </summary>
        internal TemperatureControlEvent(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TemperatureControlEvent CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TemperatureControlEvent>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TemperatureControlEvent)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// true: Die Temperatur wird an der eingestellten Sollwert geregelt
        /// false: Die Temperatur wird auf 0 Grad heruntergesetzt
        /// </summary>
        public ParameterAccessor<bool> SignalOn
        {
            // False drops regulation to 0 degrees per the doc above, not merely pausing the
            // current setpoint.
            get { return new ParameterAccessor<bool>(this, "SignalOn"); }
        }

        /// <summary>
        /// Maximale Temperatur, die bei dem Thermostat gesetzt werden kann.
        /// </summary>
		public ParameterAccessor<double> MaxTemperature
		{
			get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
		}

        /// <summary>
        /// Minimale Temperatur, die bei dem Thermostat gesetzt werden kann.
        /// </summary>
		public ParameterAccessor<double> MinTemperature
		{
			get { return new ParameterAccessor<double>(this, "MinTemperature"); }
		}

        /// <summary>
        /// Temperatur, die als Sollwert im Standby-Modus angefahren wird.
        /// Bei 0 wird die Regelung abgeschaltet.
        /// </summary>
		public ParameterAccessor<double> StandbyTemperature
		{
			// A value of 0 switches regulation off in standby, so 0 cannot be used as a real
			// standby setpoint.
			get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
		}

        /// <summary>
        /// Eingestellter Temperaturwert (°C) des Thermostaten
        /// </summary>
		public ParameterAccessor<double> TemperatureSetpoint
		{
			// Expected to stay within MinTemperature and MaxTemperature; no clamping happens in
			// this accessor.
			get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
		}

        /// <summary>
        /// Eingelesene Temperatur (°C)
        /// </summary>
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }

        /// <summary>
        /// Maximale Stromstärke am Ausgang des Thermostaten
        /// </summary>
		public ParameterAccessor<double> CurrentLimit
		{
			get { return new ParameterAccessor<double>(this, "CurrentLimit"); }
		}

        /// <summary>
        /// Maximale erlaubte Steigung des Heizens
        /// </summary>
		public ParameterAccessor<double> MaximumSlope
		{
			// Caps the heating rate; a low value lengthens the time to reach a new setpoint.
			get { return new ParameterAccessor<double>(this, "MaximumSlope"); }
		}

        /// <summary>
        /// PID-Verstärkungsfaktor
        /// </summary>
		public ParameterAccessor<double> PIDGain
		{
			get { return new ParameterAccessor<double>(this, "PIDGain"); }
		}

        /// <summary>
        /// I-Zeitkonstante des Reglers
        /// </summary>
		public ParameterAccessor<double> PIDITimeConst
		{
			get { return new ParameterAccessor<double>(this, "PIDITimeConst"); }
		}

        /// <summary>
        /// D-Zeitkonstante des Reglers
        /// </summary>
		public ParameterAccessor<double> PIDDTimeConst
		{
			get { return new ParameterAccessor<double>(this, "PIDDTimeConst"); }
		}

        /// <summary>
        /// PID-Filter Zeitkonstant
        /// </summary>
		public ParameterAccessor<double> PIDDFilterTimeConst
		{
			get { return new ParameterAccessor<double>(this, "PIDDFilterTimeConst"); }
		}

        /// <summary>
        /// Maximaler Wert des Temperaturfehlers für die Integration
        /// </summary>
		public ParameterAccessor<double> TemperatureErrorLimit
		{
			// Errors above this value are excluded from integration, limiting integrator windup
			// together with IntegratorOutputLimit.
			get { return new ParameterAccessor<double>(this, "TemperatureErrorLimit"); }
		}

        /// <summary>
        /// Integratorausgangsbegrenzung
        /// </summary>
		public ParameterAccessor<double> IntegratorOutputLimit
		{
			get { return new ParameterAccessor<double>(this, "IntegratorOutputLimit"); }
		}

        /// <summary>
        /// Ausgangsbegrenzung
        /// </summary>
		public ParameterAccessor<double> OutputLimit
		{
			get { return new ParameterAccessor<double>(this, "OutputLimit"); }
		}

        /// <summary>
        /// Temperatursensor: Offset-Parameter
        /// </summary>
		public ParameterAccessor<double> TemperatureSensorOffset
		{
			// Offset and gain together calibrate the sensor reading; CalibrationTemperature1 and 2
			// are the two reference points used for that.
			get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
		}

        /// <summary>
        /// Temperatursensor: Verstärkung-Parameter
        /// </summary>
		public ParameterAccessor<double> TemperatureSensorGain
		{
			get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
		}

        /// <summary>
        /// Kalibrations Temperatur 1
        /// </summary>
		public ParameterAccessor<double> CalibrationTemperature1
		{
			get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
		}

        /// <summary>
        /// Kalibrations Temperatur 2
        /// </summary>
		public ParameterAccessor<double> CalibrationTemperature2
		{
			get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
		}

        /// <summary>
        /// Zusaetzliche Temperaturnachregelung im StandBy-Modus
        /// </summary>
		public ParameterAccessor<bool> StandbyTempControl
		{
			// Separate from StandbyTemperature: enables additional readjustment while in standby.
			get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
		}
	}
}
