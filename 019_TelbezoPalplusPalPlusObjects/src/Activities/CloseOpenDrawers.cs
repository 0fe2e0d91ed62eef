/*
 * Describes the CloseOpenDrawers activity, whose single parameter, Stack, is a machine object
 * reference reached through a ParameterAccessor. TypeName comes from the class's ModelObject
 * attribute via reflection.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "CloseOpenDrawers")]
    public class CloseOpenDrawers : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal CloseOpenDrawers(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public CloseOpenDrawers()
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
        /// A new accessor is created on each read, bound to this instance and the key "Stack".
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Stack
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Stack");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Indexes [0] with no check, so a missing attribute makes TypeName throw.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(CloseOpenDrawers).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
