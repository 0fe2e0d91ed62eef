/*
 * Wraps the StartSpmeInject activity: a Target, a penetration speed and a fiber depth, as in
 * StartSpmeDesorb, plus an InjectedSignal reference and an int InjectedSignalMode. Each property
 * returns a new ParameterAccessor bound to this instance and a fixed key. TypeName returns the
 * Name of the class's ModelObject attribute through Metadata.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "StartSpmeInject")]
    public class StartSpmeInject : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Lets code in the assembly wrap existing ActivityData as this activity.
        /// </summary>
        internal StartSpmeInject(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public StartSpmeInject()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each read repeats the reflection lookup.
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

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        public ParameterAccessor<double> PenetrationSpeed
        {
            get
            {
                return new ParameterAccessor<double>(this, "PenetrationSpeed");
            }
        }
        public ParameterAccessor<double> FiberPenetrationDepth
        {
            get
            {
                return new ParameterAccessor<double>(this, "FiberPenetrationDepth");
            }
        }
        /// <summary>
        /// This is the only signal parameter here; the inject activities for LC and the valves use
        /// two numbered ones instead.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal");
            }
        }
        /// <summary>
        /// InjectedSignalMode is an int with no set of allowed values defined in this class.
        /// </summary>
        public ParameterAccessor<int> InjectedSignalMode
        {
            get
            {
                return new ParameterAccessor<int>(this, "InjectedSignalMode");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexes [0] without checking, so the attribute must be declared on this class.
                return (ModelObjectAttribute)typeof(StartSpmeInject).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
