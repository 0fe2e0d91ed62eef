using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GLSCapLiner. It uses the same parameter keys as GLSDecapLiner but has its own
    /// descriptor name.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSCapLiner")]
    public class GLSCapLiner : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSCapLiner(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSCapLiner()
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
            // The attribute name must match the activity description on the machine.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Element zero must exist, otherwise this getter throws.
            get { return (typeof(GLSCapLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Source' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Source
        {
            // The "Source" key is case-sensitive and shared with GLSDecapLiner.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        /// <summary>
        /// Maps to the 'Cdcs' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Cdcs
        {
            // The "Cdcs" key must keep this exact mixed-case spelling.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Cdcs"); }
        }
        #endregion Activity Mapping
    }
}
