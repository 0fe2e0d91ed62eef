/*
 * Wraps a MachineObjectData as the model object registered under "ToolControlRsiDescription" and
 * exposes device status and tool I/O values as typed parameter accessors. Three int accessors sit
 * in the IDevice region. The ToolControlRsiDescription region holds flags, counters and four
 * numbered pairs of PWM-named doubles. Every getter builds a new ParameterAccessor from this
 * object and a key equal to the property name, with PalPlus-only read and write access.
 * CreateUpdateObject returns a typed ToolControlRsi, and Metadata reads the class's ModelObject
 * attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "ToolControlRsiDescription")]
    public class ToolControlRsi : MachineObjectData, IComposite, IDataPublisher
    {
        /// <summary>
        /// Same string as the ModelObject attribute's type name; keep both in step.
        /// </summary>
        public const string TypeName = "ToolControlRsiDescription";

        /// <summary>
        /// Internal, so only this assembly wraps data objects; the argument goes unchanged to the
        /// base.
        /// </summary>
        internal ToolControlRsi(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// The new modifier hides the base method; the base update object is converted through
        /// ToModelObject into a ToolControlRsi.
        /// </summary>
        public new ToolControlRsi CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<ToolControlRsi>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reflection lookup limited to this type; index 0 throws if the ModelObject attribute
            // is removed.
            get { return typeof(ToolControlRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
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

        #region ToolControlRsiDescription
        #endregion ToolControlRsiDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice

        /// <summary>
        /// Getters build a fresh accessor on each read; the string literal is the key and must be
        /// edited along with any rename.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Int keyed "DeviceError"; its code values are not defined in this class.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Int keyed "DeviceState", closing the IDevice region.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        #endregion IDevice

        #region IDataPublisher

        #endregion IDataPublisher

        #region IPalBusObject

        #endregion IPalBusObject

        #region ToolControlRsiDescription

        /// <summary>
        /// ToolPresent, ToolEepromAccess and HallSensorCovered are separate bool keys with no logic
        /// tying them together here.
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
        /// ToolWriteMapId is a distinct key from DeviceWriteMapId above.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> ToolWriteMapId { get { return new ParameterAccessor<int>(this, "ToolWriteMapId"); } }

        /// <summary>
        /// Int keyed "CouplingCount"; this class never changes it itself.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> CouplingCount { get { return new ParameterAccessor<int>(this, "CouplingCount"); } }

        /// <summary>
        /// Four channels, each with a PwmOut and a PwmAV double whose keys differ only by the
        /// trailing digit.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut1 { get { return new ParameterAccessor<double>(this, "PwmOut1"); } }

        /// <summary>
        /// Linked to PwmOut1 by number only; no computation joins them here.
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
        /// Fourth and last channel pair; another channel would need both accessors with matching
        /// keys.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmOut4 { get { return new ParameterAccessor<double>(this, "PwmOut4"); } }

        /// <summary>
        /// Double keyed "PwmAV4", the last accessor in the class.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> PwmAV4 { get { return new ParameterAccessor<double>(this, "PwmAV4"); } }

        #endregion ToolControlRsiDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
