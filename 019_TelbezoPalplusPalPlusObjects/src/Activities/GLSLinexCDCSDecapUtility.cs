using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This Activity will close tje Linex CDCS lid.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSLinexCDCSDecapUtility")]
    public class GLSLinexCDCSDecapUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSLinexCDCSDecapUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSLinexCDCSDecapUtility()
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
            // Descriptor lookup name. It comes from the attribute, not from the class name,
            // although the two are equal here.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the attribute is absent. Keep exactly one ModelObject attribute on the
            // class.
            get { return (typeof(GLSLinexCDCSDecapUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lower-case "machineObject" key, which is the same convention as the other utility
            // activities.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }
        #endregion Activity Mapping
    }
}
