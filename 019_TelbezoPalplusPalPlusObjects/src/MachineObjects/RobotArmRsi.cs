/*
 * Wraps a MachineObjectData as the model object registered under "RobotArmRsiDescription" and
 * exposes ten arm settings as typed parameter accessors. They all sit in the IRobotArm region, and
 * the class-specific region is empty. Each getter builds a new ParameterAccessor from this object
 * and a key equal to the property name, with PalPlus-only read and write access.
 * CreateUpdateObject returns a typed RobotArmRsi.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "RobotArmRsiDescription")]
    public class RobotArmRsi : MachineObjectData, IRobotArm
    {
        /// <summary>
        /// Kept equal to the type name given in the ModelObject attribute.
        /// </summary>
        public const string TypeName = "RobotArmRsiDescription";

        /// <summary>
        /// Internal, so only this assembly creates the wrapper; the data object goes unchanged to
        /// the base.
        /// </summary>
        internal RobotArmRsi(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Hides the base method with new; the base update object is converted through
        /// ToModelObject to a RobotArmRsi.
        /// </summary>
        public new RobotArmRsi CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<RobotArmRsi>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reflection read of this class's own attribute; index 0 depends on the attribute
            // staying on the class.
            get { return typeof(RobotArmRsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm
        #endregion IRobotArm

        #region RobotArmRsiDescription
        #endregion RobotArmRsiDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm

        /// <summary>
        /// Accessors are keyed by string, so their order in the class does not affect which
        /// parameter each one reaches.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> AccelerationFactor { get { return new ParameterAccessor<double>(this, "AccelerationFactor"); } }

        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DefaultStrategy { get { return new ParameterAccessor<int>(this, "DefaultStrategy"); } }

        /// <summary>
        /// Home, eject and shutdown positions are Vectors under separate keys.
        /// </summary>
        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }

        /// <summary>
        /// Bool stored apart from HomePosition; nothing here sets it when the position is written.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> HomePositionExplicitlySet { get { return new ParameterAccessor<bool>(this, "HomePositionExplicitlySet"); } }

        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> EjectPosition { get { return new ParameterAccessor<Vector>(this, "EjectPosition"); } }

        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> ShutdownPosition { get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); } }

        /// <summary>
        /// Reference to another machine object, keyed "DefaultWaste".
        /// </summary>
        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> DefaultWaste { get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); } }

        /// <summary>
        /// Three doubles close the region: TouchdownCurrent, MinRetrHeight and SafeRetrHeight. This
        /// class does not compare the two heights.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TouchdownCurrent { get { return new ParameterAccessor<double>(this, "TouchdownCurrent"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> MinRetrHeight { get { return new ParameterAccessor<double>(this, "MinRetrHeight"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> SafeRetrHeight { get { return new ParameterAccessor<double>(this, "SafeRetrHeight"); } }

        #endregion IRobotArm

        #region RobotArmRsiDescription
        #endregion RobotArmRsiDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
