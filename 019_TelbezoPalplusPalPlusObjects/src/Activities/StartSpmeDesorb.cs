/*
 * Wraps the StartSpmeDesorb activity: a Target reference, a double PenetrationSpeed and a double
 * FiberPenetrationDepth, each reached through a new ParameterAccessor bound to this instance.
 * TypeName returns the Name of the ModelObject attribute, read by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "StartSpmeDesorb")]
    public class StartSpmeDesorb : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Internal constructor that wraps existing activity data.
        /// </summary>
        internal StartSpmeDesorb(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public StartSpmeDesorb()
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

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// PenetrationSpeed and FiberPenetrationDepth use the same keys as in StartSpmeInject,
        /// which adds signal parameters on top of these.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationSpeed");
            }
        }
        /// <summary>
        /// No range check is applied to this double here.
        /// </summary>
        public ParameterAccessor<double> FiberPenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "FiberPenetrationDepth");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Throws IndexOutOfRangeException when the class lacks its own ModelObjectAttribute.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(StartSpmeDesorb).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
