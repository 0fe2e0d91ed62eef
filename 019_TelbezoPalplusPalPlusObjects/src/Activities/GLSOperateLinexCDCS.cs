using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GLSOperateLinexCDCS. The attribute string must match the machine's activity
    /// description or creation throws.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSOperateLinexCDCS")]
    public class GLSOperateLinexCDCS : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSOperateLinexCDCS(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSOperateLinexCDCS()
        {
        }
        #endregion Constructors and Destructor

        #region Model Object Mapping

        /// <summary>
        /// Points to the 'Instruction' value defined on this class public type declaration.
        ///
        /// This is the name required in your activity descriptor.
        /// </summary>
        public static string TypeName
        {
            // Name handed to the machine data service when the factory builds this activity.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero is required, so removing the attribute makes this getter throw.
            get { return (typeof(GLSOperateLinexCDCS).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Target' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            // Capitalised "Target" key. This differs from the lower-case "machineObject" used by
            // the utility variants.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Maps to the 'Sequence' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Sequence
        {
            // Sequence is carried as a plain Int32. The valid values are not checked here and are
            // left to the activity description.
            get { return new ParameterAccessor<Int32>(this, "Sequence"); }
        }
        #endregion Activity Mapping
    }
}
