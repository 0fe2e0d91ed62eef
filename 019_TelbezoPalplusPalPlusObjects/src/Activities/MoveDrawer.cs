/*
 * Describes the MoveDrawer activity: a drawer reference and a requested state, each reached
 * through a ParameterAccessor on the ActivityData base. TypeName comes from the ModelObject
 * attribute by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveDrawer")]
    public class MoveDrawer : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal MoveDrawer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveDrawer()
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
        /// Builds a new accessor for the key "StackDrawer" on this instance on every read.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> StackDrawer
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "StackDrawer");
            }
        }
        /// <summary>
        /// RequestedState is typed string, the only non-reference, non-numeric parameter here. This
        /// class does not restrict which strings are accepted.
        /// </summary>
        public ParameterAccessor<string> RequestedState
        {
            get
            {
                return new ParameterAccessor<string>(this, "RequestedState");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Takes the first ModelObjectAttribute declared on this class; an empty result array makes
        /// the index throw.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(MoveDrawer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
