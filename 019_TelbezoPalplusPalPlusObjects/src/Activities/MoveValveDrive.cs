/*
 * Describes the MoveValveDrive activity: a Target reference with double Position and Velocity,
 * each exposed through a new ParameterAccessor tied to this instance. TypeName returns the Name of
 * the ModelObject attribute, read by reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveValveDrive")]
    public class MoveValveDrive : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal MoveValveDrive(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveValveDrive()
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
        /// No value is cached here; each read builds a fresh accessor over the base data.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        /// <summary>
        /// Position is a double here, unlike the int Position of the valve activities, so code
        /// shared across them cannot rely on one type.
        /// </summary>
        public ParameterAccessor<double> Position
        {
            get
            {
                return new ParameterAccessor<double>(this, "Position");
            }
        }
        /// <summary>
        /// Velocity is a plain double with no range check in this class.
        /// </summary>
        public ParameterAccessor<double> Velocity
        {
            get
            {
                return new ParameterAccessor<double>(this, "Velocity");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexes [0] on the directly declared attributes; a missing attribute throws.
                return (ModelObjectAttribute)typeof(MoveValveDrive).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
