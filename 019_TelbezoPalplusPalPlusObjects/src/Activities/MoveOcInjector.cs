/*
 * Represents the MoveOcInjector activity with an OcInjector reference and a bool State, each read
 * through a ParameterAccessor over the base data. TypeName reflects the class's ModelObject
 * attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveOcInjector")]
    public class MoveOcInjector : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal MoveOcInjector(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveOcInjector()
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
        /// The key matches the property name "OcInjector"; the accessor resolves the parameter by
        /// this string.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> OcInjector
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "OcInjector");
            }
        }
        /// <summary>
        /// A bool parameter, so only two values can be set through it.
        /// </summary>
        public ParameterAccessor<bool> State
        {
            get
            {
                return new ParameterAccessor<bool>(this, "State");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Throws IndexOutOfRangeException when this type carries no ModelObjectAttribute of its
        /// own.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(MoveOcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
