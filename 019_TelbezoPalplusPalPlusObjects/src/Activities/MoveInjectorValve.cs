/*
 * Wraps the MoveInjectorValve activity: a target reference, an int Position and two
 * injected-signal references, each reached through a new ParameterAccessor bound to this instance.
 * Nothing is stored on the class itself. TypeName returns the Name of its ModelObject attribute,
 * obtained by reflection in Metadata.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveInjectorValve")]
    public class MoveInjectorValve : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// For code in the assembly that already holds ActivityData for this activity.
        /// </summary>
        internal MoveInjectorValve(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveInjectorValve()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Re-reads the attribute on each call.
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
        /// Position is an int here, while MoveValveDrive uses a double for a parameter of the same
        /// name; each class fixes its own type argument.
        /// </summary>
        public ParameterAccessor<int> Position
        {
            get
            {
                return new ParameterAccessor<int>(this, "Position");
            }
        }
        /// <summary>
        /// The two signal keys differ only by their trailing digit, so a typo in either string
        /// addresses the other signal.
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

        /// <summary>
        /// Inherit is false and [0] is unchecked, so the class must declare the attribute itself.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(MoveInjectorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
