/*
 * Wraps a MachineObjectData record registered as "IOInterfaceDescription" and exposes its
 * parameters by name. These cover device write map id, error and state codes, beep volume, a
 * beep-before-move flag, a reference point id with a flag about creating one, and two Vector
 * teaching references, one of them for the right arm. Each accessor property builds a new
 * ParameterAccessor on every get, tied to this instance and a fixed key. A key string that does
 * not match the stored parameter name therefore breaks only that one property. The wrapper holds
 * no fields, so all state lives in the base data object.
 */
using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// IOInterface
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "IOInterfaceDescription")]
    public class IOInterface : MachineObjectData, IUnique, IReferencePoint, IPalBusObject, IComposite
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "IOInterfaceDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Construction is limited to this assembly. The given data object becomes the base and is
        /// not validated here.
        /// </summary>
        internal IOInterface(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this IOInterface.
        /// </summary>
        public IOInterface CreateUpdateObject()
        {
            // The result of the base CreateUpdateObject is converted back to IOInterface. Without
            // this step, callers would lose the typed accessors when preparing an update.
            return PalPlusObjectsExtensions.ToModelObject<IOInterface>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // Each read repeats the reflection lookup. Inherited attributes are excluded, so only
            // the one on IOInterface itself is considered.
            get
            {
                // Indexing element 0 relies on the ModelObject attribute declared on this class.
                // The as-cast returns null instead of throwing if the element were a different
                // attribute type.
                return typeof(IOInterface).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter DeviceWriteMapId.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Parameter DeviceError.
        /// </summary>
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Parameter DeviceState.
        /// </summary>
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        /// <summary>
        /// Parameter BeepVolume.
        /// </summary>
        public ParameterAccessor<int> BeepVolume { get { return new ParameterAccessor<int>(this, "BeepVolume"); } }

        /// <summary>
        /// Parameter BeepBeforeMove.
        /// </summary>
        public ParameterAccessor<bool> BeepBeforeMove { get { return new ParameterAccessor<bool>(this, "BeepBeforeMove"); } }

        /// <summary>
        /// Parameter ReferencePointId.
        /// </summary>
        public ParameterAccessor<int> ReferencePointId { get { return new ParameterAccessor<int>(this, "ReferencePointId"); } }

        /// <summary>
        /// Parameter CreateReferencePointId.
        /// </summary>
        public ParameterAccessor<bool> CreateReferencePointId { get { return new ParameterAccessor<bool>(this, "CreateReferencePointId"); } }

        /// <summary>
        /// Parameter TeachingReference.
        /// </summary>
        public ParameterAccessor<Vector> TeachingReference { get { return new ParameterAccessor<Vector>(this, "TeachingReference"); } }

        /// <summary>
        /// Parameter TeachingReferenceRightArm.
        /// </summary>
        public ParameterAccessor<Vector> TeachingReferenceRightArm { get { return new ParameterAccessor<Vector>(this, "TeachingReferenceRightArm"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
