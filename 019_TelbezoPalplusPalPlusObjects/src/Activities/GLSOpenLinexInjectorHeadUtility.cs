using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This activity will toggle the mode select motor.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSOpenLinexInjectorHeadUtility")]
    public class GLSOpenLinexInjectorHeadUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSOpenLinexInjectorHeadUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSOpenLinexInjectorHeadUtility()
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
            // Same lookup rule as the other wrappers: the attribute string is the descriptor name.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero must exist, so the ModelObject attribute is required on this class.
            get { return (typeof(GLSOpenLinexInjectorHeadUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // The key "machineObject" is lower-case and must match the descriptor's parameter name
            // exactly.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
        #endregion Activity Mapping
    }
}
