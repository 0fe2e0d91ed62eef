/*
 * Represents the ParkToolAdapter activity, which exposes no parameters, only the two constructors
 * and a TypeName read from its ModelObject attribute by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ParkToolAdapter")]
    public class ParkToolAdapter : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Wraps existing ActivityData for use inside the assembly.
        /// </summary>
        internal ParkToolAdapter(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public ParkToolAdapter()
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

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared on this class count, and an empty result makes [0]
                // throw.
                return (ModelObjectAttribute)typeof(ParkToolAdapter).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
