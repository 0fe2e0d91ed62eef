/*
 * Wraps the MoveTwoPositionNPortValve activity with a target reference, an int Position and two
 * injected-signal references. Its parameter set matches MoveInjectorValve's, but it is registered
 * under its own ModelObject name. Each getter creates a ParameterAccessor bound to this instance
 * and a fixed key. TypeName reads that attribute's Name by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// The type and its parameter keys are separate from MoveInjectorValve even though the keys
    /// match; this attribute is what tells them apart.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "MoveTwoPositionNPortValve")]
    public class MoveTwoPositionNPortValve : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Internal path for wrapping ActivityData that already exists.
        /// </summary>
        internal MoveTwoPositionNPortValve(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveTwoPositionNPortValve()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reflects on every call; no value is cached.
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
        /// <summary>
        /// An int Position, passed as the type argument to the accessor.
        /// </summary>
        public ParameterAccessor<int> Position
        {
            get
            {
                return new ParameterAccessor<int>(this, "Position");
            }
        }
        /// <summary>
        /// The keys InjectedSignal1 and InjectedSignal2 are told apart only by their digit.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal1
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal1");
            }
        }
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> InjectedSignal2
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "InjectedSignal2");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Takes the first directly declared ModelObjectAttribute and throws if there is
                // none.
                return (ModelObjectAttribute)typeof(MoveTwoPositionNPortValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
