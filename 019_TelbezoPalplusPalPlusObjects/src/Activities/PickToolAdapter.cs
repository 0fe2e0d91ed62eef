/*
 * Represents the PickToolAdapter activity, whose single ToolAdapter reference is exposed through a
 * ParameterAccessor over the ActivityData base. TypeName reflects the Name of the ModelObject
 * attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "PickToolAdapter")]
    public class PickToolAdapter : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal PickToolAdapter(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public PickToolAdapter()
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
        /// Unlike ParkToolAdapter, this activity takes the adapter as a parameter under the key
        /// "ToolAdapter".
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> ToolAdapter
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "ToolAdapter");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Reads only directly declared attributes and takes element [0], which throws when there
        /// is none.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(PickToolAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
