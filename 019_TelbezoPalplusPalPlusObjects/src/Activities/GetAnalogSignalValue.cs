/*
 * Represents the GetAnalogSignalValue activity with a single Signal reference parameter, read and
 * written through a ParameterAccessor on the base data. TypeName is the Name of the class's
 * ModelObject attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This attribute is the only place the activity name is stated; Metadata reads it at run time.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GetAnalogSignalValue")]
    public class GetAnalogSignalValue : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal GetAnalogSignalValue(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public GetAnalogSignalValue()
        {
        }

        #endregion

        #region Public Properties

        public static string TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }
        #endregion

        #region Accessors

        #region PARAMETERS

        /// <summary>
        /// Shares the key "Signal" with the ADC-value activity, but it is bound to this instance.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Signal
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Signal");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Throws IndexOutOfRangeException if the attribute is missing, because [0] is taken
        /// directly.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(GetAnalogSignalValue).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
