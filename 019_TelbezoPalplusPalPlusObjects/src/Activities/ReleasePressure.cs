/*
 * Wraps the ReleasePressure activity: a Target reference and a double ReleaseTime, each reached
 * through a new ParameterAccessor bound to this instance. TypeName returns the ModelObject
 * attribute's Name by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ReleasePressure")]
    public class ReleasePressure : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal ReleasePressure(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public ReleasePressure()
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
        /// Each read creates a fresh accessor keyed by "Target".
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// ReleaseTime is a double. This class applies no lower or upper bound, so zero or negative
        /// values pass through unchanged.
        /// </summary>
        public ParameterAccessor<double> ReleaseTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "ReleaseTime");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Fails when the class has no ModelObjectAttribute of its own.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(ReleasePressure).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
