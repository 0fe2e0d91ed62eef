/*
 * Gives the CleanSyringe activity a typed view through ParameterAccessor properties layered on
 * ActivityData. The public constructor creates an empty activity, and the internal one passes an
 * existing ActivityData to the base. Each getter returns a new accessor tied to this object and
 * one parameter name. The class holds no data of its own, so two accessors for the same name act
 * on the same underlying parameter. TypeName reads the Name of the class's ModelObject attribute
 * through the private Metadata helper.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Metadata reads this attribute back, so its presence is a precondition for TypeName.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CleanSyringe")]
    public class CleanSyringe : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Used within the assembly to wrap activity data that already exists; nothing is checked
        /// or stored here.
        /// </summary>
        internal CleanSyringe(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public CleanSyringe()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each call runs GetCustomAttributes again, because no result is cached.
        /// </summary>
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
        /// The wash side has a source reference, an int index, a double depth, an aspirate rate and
        /// a pullup delay. The waste side further down mirrors it with a target reference, an int
        /// index and a double depth.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WashSource
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WashSource");
            }
        }
        public ParameterAccessor<int> WashIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "WashIndex");
            }
        }
        public ParameterAccessor<double> WashPenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashPenetrationDepth");
            }
        }
        public ParameterAccessor<double> AspirateFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateFlowRate");
            }
        }
        public ParameterAccessor<double> PullupDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "PullupDelay");
            }
        }
        /// <summary>
        /// The parameter keys are plain strings, so a mismatch with the names the base data uses is
        /// only found at run time, not at compile time.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WasteTarget
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WasteTarget");
            }
        }
        public ParameterAccessor<int> WasteIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "WasteIndex");
            }
        }
        public ParameterAccessor<double> WastePenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "WastePenetrationDepth");
            }
        }
        public ParameterAccessor<double> DispenseFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispenseFlowRate");
            }
        }
        public ParameterAccessor<double> WashVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashVolume");
            }
        }
        /// <summary>
        /// WashAirGapVolume is separate from WashVolume; each has its own key.
        /// </summary>
        public ParameterAccessor<double> WashAirGapVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashAirGapVolume");
            }
        }
        /// <summary>
        /// Cycles is an int count. This class does not check its range.
        /// </summary>
        public ParameterAccessor<int> Cycles
        {
            get
            {
                return new ParameterAccessor<int>(this, "Cycles");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Throws IndexOutOfRangeException when the class carries no ModelObjectAttribute of its
        /// own, because element [0] is taken without a length check.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(CleanSyringe).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
