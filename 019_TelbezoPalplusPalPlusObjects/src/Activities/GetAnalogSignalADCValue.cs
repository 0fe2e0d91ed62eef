/*
 * Represents the GetAnalogSignalADCValue activity, whose single Signal parameter is a machine
 * object reference reached through a ParameterAccessor. TypeName reflects the Name of the class's
 * ModelObject attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Metadata depends on this attribute; without it TypeName throws.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GetAnalogSignalADCValue")]
    public class GetAnalogSignalADCValue : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal GetAnalogSignalADCValue(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public GetAnalogSignalADCValue()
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
        /// Each read creates a new accessor tied to this instance under the key "Signal".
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
        /// Reflection reads attributes declared directly on this type and indexes [0] unchecked.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(GetAnalogSignalADCValue).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
