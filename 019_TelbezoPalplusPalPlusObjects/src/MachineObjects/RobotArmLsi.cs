/*
 * Wraps a MachineObjectData as the model object registered under "RobotArmLsiDescription" and
 * exposes ten arm settings as typed parameter accessors. They all sit in the IRobotArm region, and
 * the RobotArmLsiDescription region is empty. Each getter builds a new ParameterAccessor from this
 * object and a key equal to the property name, readable and writable only by the PalPlus role.
 * CreateUpdateObject returns a typed RobotArmLsi.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, "RobotArmLsiDescription")]
    public class RobotArmLsi : MachineObjectData, IRobotArm
    {
        /// <summary>
        /// Must stay equal to the name in the ModelObject attribute above.
        /// </summary>
        public const string TypeName = "RobotArmLsiDescription";

        /// <summary>
        /// Internal constructor; the data object passes unchanged to the MachineObjectData base.
        /// </summary>
        internal RobotArmLsi(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// The new modifier hides the base method, so the typed result comes back only through a
        /// RobotArmLsi reference.
        /// </summary>
        public new RobotArmLsi CreateUpdateObject()
        {
            return base.CreateUpdateObject().ToModelObject<RobotArmLsi>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Reads this type's own ModelObject attribute; index 0 fails if that attribute is
            // removed.
            get { return typeof(RobotArmLsi).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm
        #endregion IRobotArm

        #region RobotArmLsiDescription
        #endregion RobotArmLsiDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IRobotArm

        /// <summary>
        /// Each getter creates a fresh accessor per read; the string literal is the parameter key,
        /// so it must be edited along with any rename.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TouchdownCurrent { get { return new ParameterAccessor<double>(this, "TouchdownCurrent"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> MinRetrHeight { get { return new ParameterAccessor<double>(this, "MinRetrHeight"); } }

        /// <summary>
        /// MinRetrHeight and SafeRetrHeight are independent doubles; no ordering between them is
        /// enforced here.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> SafeRetrHeight { get { return new ParameterAccessor<double>(this, "SafeRetrHeight"); } }

        /// <summary>
        /// AccelerationFactor and DefaultStrategy are placed in the IRobotArm region in this class.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> AccelerationFactor { get { return new ParameterAccessor<double>(this, "AccelerationFactor"); } }

        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DefaultStrategy { get { return new ParameterAccessor<int>(this, "DefaultStrategy"); } }

        /// <summary>
        /// The home, eject and shutdown positions are Vectors, each under its own key.
        /// </summary>
        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> HomePosition { get { return new ParameterAccessor<Vector>(this, "HomePosition"); } }

        /// <summary>
        /// Bool kept apart from HomePosition; setting the position here does not change this flag.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> HomePositionExplicitlySet { get { return new ParameterAccessor<bool>(this, "HomePositionExplicitlySet"); } }

        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> EjectPosition { get { return new ParameterAccessor<Vector>(this, "EjectPosition"); } }

        [ParameterDescription(typeof(Vector), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<Vector> ShutdownPosition { get { return new ParameterAccessor<Vector>(this, "ShutdownPosition"); } }

        /// <summary>
        /// Reference to another machine object under "DefaultWaste", the last accessor in the
        /// class.
        /// </summary>
        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> DefaultWaste { get { return new ParameterAccessor<MachineObjectReference>(this, "DefaultWaste"); } }

        #endregion IRobotArm

        #region RobotArmLsiDescription
        #endregion RobotArmLsiDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
