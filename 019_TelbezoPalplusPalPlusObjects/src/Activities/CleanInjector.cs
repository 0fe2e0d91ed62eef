/*
 * Exposes the CleanInjector activity as typed parameter accessors over the ActivityData base
 * class. The ModelObject attribute on the class is read back by reflection in Metadata, and
 * TypeName returns that attribute's Name. Each parameter property builds a new ParameterAccessor
 * bound to this instance and a fixed name string. This class declares no fields, so reads and
 * writes go through the base data rather than through state held here. There are two constructors:
 * a public empty one and an internal one that passes an existing ActivityData to the base.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// TypeName depends entirely on this attribute, and Metadata fails at runtime if it is removed.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "CleanInjector")]
    public class CleanInjector : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Lets code inside the assembly treat an existing ActivityData as this typed activity; the
        /// base constructor decides how the argument is used.
        /// </summary>
        internal CleanInjector(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public CleanInjector()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Static, so the name is available without an instance, but every read repeats the
        /// reflection lookup in Metadata.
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
        /// The quoted strings in these getters are the keys handed to ParameterAccessor. Renaming a
        /// property leaves its key unchanged, while editing a string changes which parameter is
        /// addressed.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> WashSource
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "WashSource");
            }
        }
        public ParameterAccessor<double> WashVolume
        {
            get
            {
                return new ParameterAccessor<double>(this, "WashVolume");
            }
        }
        public ParameterAccessor<double> NeedleGap
        {
            get
            {
                return new ParameterAccessor<double>(this, "NeedleGap");
            }
        }
        public ParameterAccessor<double> DispenseFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispenseFlowRate");
            }
        }
        public ParameterAccessor<double> DispensePullupDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispensePullupDelay");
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
        public ParameterAccessor<double> AspiratePullupDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspiratePullupDelay");
            }
        }
        /// <summary>
        /// WashIndex is an int, while the volume, gap, rates, delays and depth above are doubles.
        /// The type argument fixes the value type the accessor works with.
        /// </summary>
        public ParameterAccessor<int> WashIndex
        {
            get
            {
                return new ParameterAccessor<int>(this, "WashIndex");
            }
        }
        /// <summary>
        /// This is the only bool parameter on this activity.
        /// </summary>
        public ParameterAccessor<bool> LeaveObjectAfterClean
        {
            get
            {
                return new ParameterAccessor<bool>(this, "LeaveObjectAfterClean");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Looks only at attributes declared directly on this class (inherit is false) and takes
        /// element [0]. If no ModelObjectAttribute is present, the index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(CleanInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
