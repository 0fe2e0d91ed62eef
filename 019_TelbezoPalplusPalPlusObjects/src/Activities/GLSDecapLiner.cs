using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for GLSDecapLiner. It takes two machine object references, Source and Cdcs.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSDecapLiner")]
    public class GLSDecapLiner : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSDecapLiner(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSDecapLiner()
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
            // The attribute string is used as the descriptor lookup key.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the ModelObject attribute is removed from this class.
            get { return (typeof(GLSDecapLiner).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Source' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Source
        {
            // The "Source" key must match the descriptor spelling and case exactly.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Source"); }
        }

        /// <summary>
        /// Maps to the 'Cdcs' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Cdcs
        {
            // The key is spelled "Cdcs" in mixed case. It has to match the descriptor exactly, not
            // an upper-case form.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Cdcs"); }
        }
        #endregion Activity Mapping
    }
}
