/*
 * Wraps a MachineObjectData as the model object registered under "RobotArmDescription" and exposes
 * the arm's settings as typed parameter accessors. Each property builds a new ParameterAccessor
 * from this object and a key string equal to the property name, with reading and writing both
 * limited to the PalPlus role. Five accessors sit in the IRobotArm region and seven in the
 * RobotArmDescription region. CreateUpdateObject returns a typed RobotArm, and Metadata reads the
 * class's own ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "RobotArmDescription")]
    public class RobotArm : MachineObjectData, IRobotArm
    {
        /// <summary>
        /// Equal to the name in the ModelObject attribute; the two must be changed together.
        /// </summary>
        public const string TypeName = "RobotArmDescription";

        /// <summary>
        /// Internal, so only this assembly wraps data objects; the argument goes unchanged to the
        /// base.
        /// </summary>
        internal RobotArm(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// Hides the base method with new and converts its result through ToModelObject, so callers
        /// holding a RobotArm get a RobotArm back.
        /// </summary>
        public new RobotArm CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<RobotArm>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reflection lookup without inheritance; index 0 throws if the class loses its
            // ModelObject attribute.
            get { return typeof(RobotArm).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm
        #endregion IRobotArm

        #region RobotArmDescription
        #endregion RobotArmDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm

        /// <summary>
        /// TouchdownCurrent, MinRetrHeight and SafeRetrHeight are three independent doubles;
        /// nothing in this class orders the two heights.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TouchdownCurrent { get { return new ParameterAccessor<double>(this, "TouchdownCurrent"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> MinRetrHeight { get { return new ParameterAccessor<double>(this, "MinRetrHeight"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> SafeRetrHeight { get { return new ParameterAccessor<double>(this, "SafeRetrHeight"); } }

        /// <summary>
        /// UnmountFailedCount and RetryUnmountCount are separate int keys, and this class does not
        /// compare them.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> UnmountFailedCount { get { return new ParameterAccessor<int>(this, "UnmountFailedCount"); } }

        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> RetryUnmountCount { get { return new ParameterAccessor<int>(this, "RetryUnmountCount"); } }

        #endregion IRobotArm

        #region RobotArmDescription

        /// <summary>
        /// Double keyed "AccelerationFactor", the first parameter of the RobotArmDescription
        /// region.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> AccelerationFactor { get { return new ParameterAccessor<double>(this, "AccelerationFactor"); } }

        /// <summary>
        /// Int keyed "DefaultStrategy"; its values are not defined in this class.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DefaultStrategy { get { return new ParameterAccessor<int>(this, "DefaultStrategy"); } }

        /// <summary>
        /// Home, eject and shutdown positions are each stored as a Vector under their own key.
        /// </summary>
        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }

        /// <summary>
        /// Bool stored apart from HomePosition; writing HomePosition here does not set this flag.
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

        #endregion RobotArmDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
