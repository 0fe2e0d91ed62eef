using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// <para xml:lang="de">
	/// In Procedures kann der Scheduler die Spannung ausgeben (Weltk)
	/// </para>
    /// <para xml:lang="en"><P>
	/// In procedures the scheduler is able to output voltage (World kind)
	/// </P>
    /// <P>
	/// Einstellungen Strom-Stosszeit
	/// </P>
    /// <P>
	/// Parameter: 
	/// </P>
    /// <UL style="margin-left:2em">
    /// <LI>SignalOn: Einschalten (True), Ausschalten (False)
    /// <LI>OutputVoltage: Die maximale Ausgangsspannung
    /// <LI>OutputBurstVoltage: Die maximale Ausgangsspannung bei abgelaufener Stosszeit   
    /// <LI>OutputBurstDuration: Zeit, wie lange der Stosswert anliegt. -1 wenn immer Stosswert anliegen soll = 0 wenn kein Stosswert aktiv ist
    /// <LI>TimeoutToPowerOff: Zeit zum Spannung abschalten in ms. -1 wenn immer an = 0 wenn sofort löschen soll
    /// <LI>CurrentLimit: maximaler Strom in mA   
	/// </UL></P>
    /// <P>
	/// Hinweis zur Anhängigkeit der Stosszeit und der Spannung:
	/// </P>
    /// <UL style="margin-left:2em">
    /// <LI>BurstTime     BurstVolt     Aktion
    /// <LI>0             egal          Spannung auf OutputVoltage  &lt;-- da der Stosszeit verstrichen ist soll man nur die konstante Spannung haben
    /// <LI>        
    /// <LI>egal          0             Spannung auf OutputVoltage  &lt;-- so kann man mit Stosspannung=0 den Stosswert deaktivieren; kann auch wrod hard-coded umgesetzt werden
    /// <LI>0             0             Spannung auf 0              &lt;-- MaschinenEinstellungsProblem
    /// <LI>        
    /// <LI>-1            0             Spannung auf 0              &lt;-- MaschinenEinstellungsProblem
    /// <LI>-1            egal          Stossspannung ist da        &lt;-- Sonderfall, die Stosszeit wird an dieser Stelle nicht ausgewertet
    /// <LI>        
    /// </UL>
	/// </P>
    /// </para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class VoltageOutputEvent : MachineObjectData
    {
        /// <summary>
        /// Registered type name from the ModelObject attribute; the parameter accessors below look
        /// values up by their string names, so renaming a string silently breaks the lookup rather
        /// than failing at compile time.
        /// </summary>
        public const string TypeName = "VoltageOutputEventDescription";
        #region construction

        internal VoltageOutputEvent(MachineObjectData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Wraps the base update object back into this typed class so callers can set parameters
        /// through the typed accessors before committing.
        /// </summary>
        public VoltageOutputEvent CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<VoltageOutputEvent>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			// Index 0 assumes exactly one ModelObject attribute; removing the attribute makes this
			// throw IndexOutOfRangeException.
			get { return (ModelObjectAttribute)((typeof(VoltageOutputEvent)).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); }
		}
		#endregion construction

        public ParameterAccessor<bool> SignalOn
        {
            get { return new ParameterAccessor<bool>(this, "SignalOn"); }
        }

        public ParameterAccessor<double> OutputVoltage
        {
            get { return new ParameterAccessor<double>(this, "OutputVoltage"); }
        }

        public ParameterAccessor<double> OutputBurstVoltage
        {
            get { return new ParameterAccessor<double>(this, "OutputBurstVoltage"); }
        }

        /// <summary>
        /// Per the class doc, -1 keeps the burst value always applied and 0 disables the burst;
        /// with burst voltage 0 the output falls back to OutputVoltage.
        /// </summary>
        public ParameterAccessor<double> OutputBurstDuration
        {
            get { return new ParameterAccessor<double>(this, "OutputBurstDuration"); }
        }

        /// <summary>
        /// Milliseconds; -1 means the output stays on, 0 means switch off immediately.
        /// </summary>
        public ParameterAccessor<double> TimeoutToPowerOff
        {
            get { return new ParameterAccessor<double>(this, "TimeoutToPowerOff"); }
        }

        /// <summary>
        /// Limit in mA, per the class doc.
        /// </summary>
        public ParameterAccessor<double> CurrentLimit
        {
            get { return new ParameterAccessor<double>(this, "CurrentLimit"); }
        }
    }
}
