/*
 * Represents the SwitchGasValve activity with a Target reference and an int Position, each exposed
 * through a ParameterAccessor over the base data. TypeName comes from the ModelObject attribute by
 * reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SwitchGasValve")]
    public class SwitchGasValve : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal SwitchGasValve(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public SwitchGasValve()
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
        /// Each read creates a fresh accessor under the key "Target".
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Position is an int. This class does not check it against the positions the valve has.
        /// </summary>
        public ParameterAccessor<int> Position
        {
            get
            {
                return new ParameterAccessor<int>(this, "Position");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads directly declared attributes only; an empty result makes the [0] index
                // throw.
                return (ModelObjectAttribute)typeof(SwitchGasValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
