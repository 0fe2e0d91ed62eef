using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Module for the ARM IO-Extension
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "IOExtensionModuleDescription")]
    public class IOExtensionModule : MachineObjectData, IImportExportDeviceConfig, IPalBusObject, IComposite
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "IOExtensionModuleDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing machine object. It has six TTL direction parameters, one per line,
        /// each stored as an int, along with axis and device state values.
        /// </summary>
        internal IOExtensionModule(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this IOExtensionModule.
        /// </summary>
        public IOExtensionModule CreateUpdateObject()
        {
            // Returns a typed editable copy. This copy is the one to change before writing
            // configuration back.
            return PalPlusObjectsExtensions.ToModelObject<IOExtensionModule>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects on each access and does not cache the result.
            get
            {
                // Indexing [0] throws if the ModelObject attribute is removed. The attribute name
                // must equal TypeName.
                return typeof(IOExtensionModule).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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
        /// Parameter Function.
        /// </summary>
        public ParameterAccessor<string> Function { get { return new ParameterAccessor<string>(this, "Function"); } }

        /// <summary>
        /// Parameter TTL1Direction.
        /// </summary>
        public ParameterAccessor<int> TTL1Direction { get { return new ParameterAccessor<int>(this, "TTL1Direction"); } }

        /// <summary>
        /// Parameter TTL2Direction.
        /// </summary>
        public ParameterAccessor<int> TTL2Direction { get { return new ParameterAccessor<int>(this, "TTL2Direction"); } }

        /// <summary>
        /// Parameter TTL3Direction.
        /// </summary>
        public ParameterAccessor<int> TTL3Direction { get { return new ParameterAccessor<int>(this, "TTL3Direction"); } }

        /// <summary>
        /// Parameter TTL4Direction.
        /// </summary>
        public ParameterAccessor<int> TTL4Direction { get { return new ParameterAccessor<int>(this, "TTL4Direction"); } }

        /// <summary>
        /// Parameter TTL5Direction.
        /// </summary>
        public ParameterAccessor<int> TTL5Direction { get { return new ParameterAccessor<int>(this, "TTL5Direction"); } }

        /// <summary>
        /// Parameter TTL6Direction.
        /// </summary>
        public ParameterAccessor<int> TTL6Direction { get { return new ParameterAccessor<int>(this, "TTL6Direction"); } }

        /// <summary>
        /// Parameter UseTempController.
        /// </summary>
        public ParameterAccessor<bool> UseTempController { get { return new ParameterAccessor<bool>(this, "UseTempController"); } }

        /// <summary>
        /// Parameter AxisState.
        /// </summary>
        public ParameterAccessor<int> AxisState { get { return new ParameterAccessor<int>(this, "AxisState"); } }

        /// <summary>
        /// Parameter AxisError.
        /// </summary>
        public ParameterAccessor<int> AxisError { get { return new ParameterAccessor<int>(this, "AxisError"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
