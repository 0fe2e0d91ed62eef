/*
 * Describes the SetVortexMixer activity: a double Speed, a VortexMixer reference and a bool State,
 * each exposed through a ParameterAccessor over the ActivityData base. TypeName reflects the
 * class's ModelObject attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetVortexMixer")]
    public class SetVortexMixer : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal SetVortexMixer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public SetVortexMixer()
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
        /// The getter order has no effect; each property addresses its parameter only by its key
        /// string.
        /// </summary>
        public ParameterAccessor<double> Speed
        {
            get
            {
                return new ParameterAccessor<double>(this, "Speed");
            }
        }
        /// <summary>
        /// Creates a new accessor for the key "VortexMixer" on every read.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> VortexMixer
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "VortexMixer");
            }
        }
        /// <summary>
        /// Two-valued State parameter.
        /// </summary>
        public ParameterAccessor<bool> State
        {
            get
            {
                return new ParameterAccessor<bool>(this, "State");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes declared directly on this type are read, and [0] is taken
                // unchecked.
                return (ModelObjectAttribute)typeof(SetVortexMixer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
