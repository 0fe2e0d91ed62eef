using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This activity will toggle the mode select open/close of the injector head.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSCloseLinexInjectorHeadUtility")]
    public class GLSCloseLinexInjectorHeadUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSCloseLinexInjectorHeadUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSCloseLinexInjectorHeadUtility()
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
            // The returned name is what ActivityFactory passes to GetActivityDescription, so it
            // must match the descriptor.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Uses inherit false, while ActivityFactory uses inherit true. For these
            // sealed-in-practice wrappers both find the same attribute.
            get { return (typeof(GLSCloseLinexInjectorHeadUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // The parameter key is lower-case "machineObject", unlike the "Target" key used by the
            // operate activities. Changing the case would miss the parameter.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
        #endregion Activity Mapping
    }
}
