using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// Wrapper for the GLSOperateLinexInjectorHead activity. The attribute name is the only link to
    /// the machine's activity description, so it must match the descriptor exactly or
    /// ActivityFactory.Create throws.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "GLSOperateLinexInjectorHead")]
    public class GLSOperateLinexInjectorHead : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal GLSOperateLinexInjectorHead(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public GLSOperateLinexInjectorHead()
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
            // Read from the attribute on every call, so renaming the attribute string changes the
            // name used for lookup without any compile error.
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Indexing element zero throws if the attribute is removed, so every wrapper must keep
            // exactly one ModelObject attribute.
            get { return (typeof(GLSOperateLinexInjectorHead).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'Target' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> Target
        {
            // A new accessor is built on each get. It holds only this wrapper and the parameter
            // name, so the name string must match the descriptor's parameter spelling.
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Maps to the 'Position' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<Int32> Position
        {
            // Parameter names are case-sensitive strings here. This one is capitalised, while some
            // other activities use a lower-case "machineObject".
            get { return new ParameterAccessor<Int32>(this, "Position"); }
        }
        #endregion Activity Mapping
    }
}
