/*
 * Represents the ResumeStirrer activity, whose single Stirrer reference parameter is reached
 * through a ParameterAccessor. TypeName is the Name of the class's ModelObject attribute.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "ResumeStirrer")]
    public class ResumeStirrer : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        internal ResumeStirrer(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public ResumeStirrer()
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
        /// Same key as PauseStirrer; the activity type comes from the attribute, not from this
        /// parameter.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Stirrer
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Stirrer");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Indexes [0] unchecked on directly declared attributes, so a missing attribute throws.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(ResumeStirrer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
