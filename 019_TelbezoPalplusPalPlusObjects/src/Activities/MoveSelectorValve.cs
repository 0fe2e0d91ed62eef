/*
 * Describes the MoveSelectorValve activity: a Target reference and an int DestinationPort, each
 * exposed through a new ParameterAccessor bound to this instance. TypeName returns the Name of the
 * ModelObject attribute, read reflectively.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveSelectorValve")]
    public class MoveSelectorValve : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal MoveSelectorValve(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveSelectorValve()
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
        /// Each access creates a new accessor; holding one keeps it bound to this particular
        /// activity object.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// DestinationPort is an int. This class does not bound it to the ports the target actually
        /// has.
        /// </summary>
        public ParameterAccessor<int> DestinationPort
        {
            get
            {
                return new ParameterAccessor<int>(this, "DestinationPort");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Reads directly declared attributes only and indexes [0] without a check.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(MoveSelectorValve).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
