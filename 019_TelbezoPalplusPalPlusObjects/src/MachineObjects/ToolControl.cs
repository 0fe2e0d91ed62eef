/*
 * Wraps a MachineObjectData as the model object registered under "ToolControlDescription" and
 * exposes device status and tool I/O values as typed parameter accessors. Three int accessors sit
 * in the IDevice region. The ToolControlDescription region holds flags, counters and four numbered
 * pairs of PWM-named doubles. Each getter builds a new ParameterAccessor from this object and a
 * key equal to the property name, with reading and writing limited to the PalPlus role.
 * CreateUpdateObject returns a typed ToolControl, and Metadata reads the class's ModelObject
 * attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "ToolControlDescription")]
    public class ToolControl : MachineObjectData, IComposite, IDataPublisher
    {
        /// <summary>
        /// Must match the type name in the ModelObject attribute on the class.
        /// </summary>
        public const string TypeName = "ToolControlDescription";

        /// <summary>
        /// Internal constructor; the data object is handed unchanged to the base.
        /// </summary>
        internal ToolControl(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Hides the base method with new and converts through ToModelObject, so a ToolControl
        /// caller gets its accessors on the update object.
        /// </summary>
        public new ToolControl CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ToolControl>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reads the attribute from this exact type with inherit false; index 0 needs the
            // attribute to remain.
            get { return typeof(ToolControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice
        #endregion IDevice

        #region IDataPublisher
        #endregion IDataPublisher

        #region IPalBusObject
        #endregion IPalBusObject

        #region ToolControlDescription
        #endregion ToolControlDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice

        /// <summary>
        /// Each getter returns a fresh accessor bound to this object and the literal key; the key
        /// string, not the property name, selects the parameter.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Int keyed "DeviceError"; the codes it may hold are not defined here.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Int keyed "DeviceState", the last of the three IDevice accessors.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        #endregion IDevice

        #region IDataPublisher

        #endregion IDataPublisher

        #region IPalBusObject

        #endregion IPalBusObject

        #region ToolControlDescription

        /// <summary>
        /// ToolPresent, ToolEepromAccess and HallSensorCovered are independent bools; this class
        /// derives none from another.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> ToolPresent { get { return new ParameterAccessor<bool>(this, "ToolPresent"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> ToolEepromAccess { get { return new ParameterAccessor<bool>(this, "ToolEepromAccess"); } }

        /// <summary>
        /// Bool keyed "HallSensorCovered".
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> HallSensorCovered { get { return new ParameterAccessor<bool>(this, "HallSensorCovered"); } }

        /// <summary>
        /// ToolWriteMapId is a separate int key from DeviceWriteMapId in the IDevice region.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> ToolWriteMapId { get { return new ParameterAccessor<int>(this, "ToolWriteMapId"); } }

        /// <summary>
        /// Int keyed "CouplingCount"; nothing in this class increments it.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Channels 1 to 4 each have a PwmOut and a PwmAV double whose keys differ only in the
        /// final digit.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut1 { get { return new ParameterAccessor<double>(this, "PwmOut1"); } }

        /// <summary>
        /// Pairs with PwmOut1 by number only; the class does not link the two values.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmAV1 { get { return new ParameterAccessor<double>(this, "PwmAV1"); } }

        /// <summary>
        /// Second channel pair.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut2 { get { return new ParameterAccessor<double>(this, "PwmOut2"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmAV2 { get { return new ParameterAccessor<double>(this, "PwmAV2"); } }

        /// <summary>
        /// Third channel pair.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut3 { get { return new ParameterAccessor<double>(this, "PwmOut3"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmAV3 { get { return new ParameterAccessor<double>(this, "PwmAV3"); } }

        /// <summary>
        /// Fourth and last channel pair; a fifth channel would need both accessors with matching
        /// keys.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut4 { get { return new ParameterAccessor<double>(this, "PwmOut4"); } }

        /// <summary>
        /// Double keyed "PwmAV4", the final accessor in the class.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmAV4 { get { return new ParameterAccessor<double>(this, "PwmAV4"); } }

        #endregion ToolControlDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
