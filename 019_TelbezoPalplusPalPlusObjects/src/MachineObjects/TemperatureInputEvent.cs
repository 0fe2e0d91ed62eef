using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// <para xml:lang="de">
    ///	In Procedures kann die Temperatur gelesen werden (Welt_K)
    ///	</para>
    /// <para xml:lang="en"><P>
    /// In procedures the temperature can be read in (World_K)
    /// </P>
    /// <P>
    ///	Parameter:
    ///	</P>
    /// <UL style="margin-left:2em">
    /// <LI>Temperature:  Temperaturwert des eingelesenen Signals. 
    /// </UL>
    /// </para>
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TemperatureInputEvent : MachineObjectData, IDataPublisher
    {
        /// <summary>
        /// Registered type name; this class also publishes data, so the Temperature parameter is
        /// what subscribers read.
        /// </summary>
        public const string TypeName = "TemperatureInputEventDescription";
        #region construction

        internal TemperatureInputEvent(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TemperatureInputEvent CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<TemperatureInputEvent>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TemperatureInputEvent)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction

        /// <summary>
        /// Value of the read-in temperature signal; each access builds a new accessor bound to the
        /// "Temperature" name.
        /// </summary>
        public ParameterAccessor<double> Temperature
        {
            get { return new ParameterAccessor<double>(this, "Temperature"); }
        }
    }
}
