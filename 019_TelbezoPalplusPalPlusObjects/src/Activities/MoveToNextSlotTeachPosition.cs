/*
 * Represents the MoveToNextSlotTeachPosition activity with two machine object references, Source
 * and Target, each reached through a ParameterAccessor on the ActivityData base. TypeName comes
 * from the ModelObject attribute via Metadata.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "MoveToNextSlotTeachPosition")]
    public class MoveToNextSlotTeachPosition : PalPlusApi.ActivityData
    {
        #region Internal Constructors

        /// <summary>
        /// Wraps existing activity data; visible only inside the assembly.
        /// </summary>
        internal MoveToNextSlotTeachPosition(PalPlusApi.ActivityData dataObject)
            : base(dataObject)
        {
        }

        #endregion

        #region Public Constructors

        public MoveToNextSlotTeachPosition()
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
        /// Source and Target share a type, so the key string alone decides which one an accessor
        /// addresses. Swapping the two literals would reverse them without any compile error.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Source
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Source");
            }
        }
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "Target");
            }
        }
        #endregion
        #endregion

        #region Private Properties

        /// <summary>
        /// Fails with IndexOutOfRangeException if the class-level attribute is absent.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (ModelObjectAttribute)typeof(MoveToNextSlotTeachPosition).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        #endregion
    }
}
