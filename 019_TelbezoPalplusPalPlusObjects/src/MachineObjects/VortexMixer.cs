/*
 * Wraps a MachineObjectData as the model object registered under "VortexMixerDescription" and
 * exposes device status and drive settings as typed parameter accessors. Three int accessors sit
 * in the IDevice region, one double in IPalDriveRotative, and the rest in the IPalDrive region.
 * Each getter builds a new ParameterAccessor from this object and a key equal to the property
 * name, readable and writable only by the PalPlus role. CreateUpdateObject returns a typed
 * VortexMixer, and Metadata reads the class's ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "VortexMixerDescription")]
    public class VortexMixer : MachineObjectData, IObstacle, ITeachTarget, IVialContainer, IMoveTarget,  IRotator, IPalDriveRotative
    {
        /// <summary>
        /// Kept equal to the type name in the ModelObject attribute.
        /// </summary>
        public const string TypeName = "VortexMixerDescription";

        /// <summary>
        /// Internal constructor; the data object goes unchanged to the MachineObjectData base.
        /// </summary>
        internal VortexMixer(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Hides the base method with new, so only calls through a VortexMixer reference get the
        /// typed result.
        /// </summary>
        public new VortexMixer CreateUpdateObject()
        {
            // Converts the base update object with ToModelObject so the accessors below are
            // available on it.
            return base.CreateUpdateObject().ToModelObject<VortexMixer>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reads this type's own attribute without inheritance; index 0 depends on the
            // attribute staying on the class.
            get { return typeof(VortexMixer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        
        #endregion IMachineObject

        #region IDevice

        #endregion IDevice

        #region IObstacle

        #endregion IObstacle

        #region ITeachTarget

        #endregion ITeachTarget

        #region ITeachable

        #endregion ITeachable

        #region IVialContainer

        #endregion IVialContainer

        #region IMoveTarget

        #endregion IMoveTarget

        #region IRotator

        #endregion IRotator

        #region IPalDriveRotative

        #endregion IPalDriveRotative

        #region IPalDrive

        #endregion IPalDrive

        #region IPalBusObject

        #endregion IPalBusObject

        #region VortexMixerDescription

        #endregion VortexMixerDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject

        #endregion IMachineObject

        #region IDevice

        /// <summary>
        /// Each getter creates a fresh accessor bound to this object and the key string; the
        /// literal, not the property name, picks the parameter.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Int keyed "DeviceError"; its values are not defined here.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Int keyed "DeviceState", the last IDevice accessor.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        #endregion IDevice

        #region IObstacle

        #endregion IObstacle

        #region ITeachTarget

        #endregion ITeachTarget

        #region ITeachable

        #endregion ITeachable

        #region IVialContainer

        #endregion IVialContainer

        #region IMoveTarget

        #endregion IMoveTarget

        #region IRotator

        #endregion IRotator

        #region IPalDriveRotative

        /// <summary>
        /// The only accessor in the IPalDriveRotative region; a double keyed "DynRedFactor".
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> DynRedFactor { get { return new ParameterAccessor<double>(this, "DynRedFactor"); } }

        #endregion IPalDriveRotative

        #region IPalDrive

        /// <summary>
        /// IsCalibrated and IsHomed are separate bools; this class sets neither from the other.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> IsCalibrated { get { return new ParameterAccessor<bool>(this, "IsCalibrated"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> IsHomed { get { return new ParameterAccessor<bool>(this, "IsHomed"); } }

        /// <summary>
        /// Double keyed "ActualPosition", read and written only by the PalPlus role.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> ActualPosition { get { return new ParameterAccessor<double>(this, "ActualPosition"); } }

        /// <summary>
        /// HomeSpd and GearTransmissionRatio are independent doubles under their own keys.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> HomeSpd { get { return new ParameterAccessor<double>(this, "HomeSpd"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> GearTransmissionRatio { get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); } }

        /// <summary>
        /// Length, velocity and acceleration conversion factors are three separate doubles; no
        /// conversion is computed in this class.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> LengthConversionFactor { get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> VelocityConversionFactor { get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> AccelerationConversionFactor { get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); } }
        /// <summary>
        /// Int keyed "MaxIndex", the final accessor of the IPalDrive region and of the class.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        #endregion IPalDrive

        #region IPalBusObject

        #endregion IPalBusObject

        #region VortexMixerDescription

        #endregion VortexMixerDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
