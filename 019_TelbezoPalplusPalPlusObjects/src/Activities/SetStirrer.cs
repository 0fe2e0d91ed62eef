/*
 * Wraps the SetStirrer activity: a Stirrer reference, a double Speed, a bool State and two double
 * timing values, each read through a new ParameterAccessor bound to this instance. No values are
 * stored or checked in this class. TypeName returns the Name of the ModelObject attribute,
 * obtained by reflection in Metadata.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetStirrer")]
    public class SetStirrer : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Internal constructor used to view existing ActivityData as a SetStirrer.
        /// </summary>
        internal SetStirrer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public SetStirrer()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Recomputed by reflection on each call.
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

        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Stirrer
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Stirrer");
            }
        }
        /// <summary>
        /// Speed is a double with no range check here.
        /// </summary>
        public ParameterAccessor<double> Speed
        {
            get
            {
                return new ParameterAccessor<double>(this, "Speed");
            }
        }
        /// <summary>
        /// A bool State sits alongside the double Speed; the two are independent keys.
        /// </summary>
        public ParameterAccessor<bool> State
        {
            get
            {
                return new ParameterAccessor<bool>(this, "State");
            }
        }
        /// <summary>
        /// OnTime and OffTime are separate doubles; this class does not relate them to each other
        /// or to State.
        /// </summary>
        public ParameterAccessor<double> OnTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "OnTime");
            }
        }
        public ParameterAccessor<double> OffTime
        {
            get
            {
                return new ParameterAccessor<double>(this, "OffTime");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Takes the first ModelObjectAttribute declared on SetStirrer itself and throws if none is
        /// found.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(SetStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
