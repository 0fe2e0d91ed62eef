using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    /// <summary>
    /// This activity move to the Pick Position of a Tool and
    ///                 mount the Tool on the Robot Arm. The grayed out fields can be
    ///                 ignored, no one has implemented these feature:
    ///
    /// 1. Ignore teach data , If true, tool mounting position is
    /// determined only by Teach data (No automatic adjustment).
    /// 2. Is Over Ride, If true mounts the designated tool without
    /// checking whether same tool item is mounted on a arm.
    /// 3. Is Target Offset, If true mount the tool using the setting
    /// value of the robot offset. When false use the toll gripper
    /// shift setting
    /// 4. Always convert cartesian, if true , calculates
    /// mounting/demounting coordinates of target coordinates to
    /// cartesian coordinates.
    /// 5.Then move to tools location in magazine position.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "PickToolUtility")]
    public class PickToolUtility : ActivityData
    {
        #region Constructors and Destructor

        /// <summary>
        /// Returns new instance of the ActivityData wrapper.
        /// </summary>
        internal PickToolUtility(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new instance of the ActivityData wrapper with default values.
        /// </summary>
        public PickToolUtility()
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
            // The descriptor lookup name is "PickToolUtility".
            get { return Metadata.Name; }
        }

        /// <summary>
        /// Returns the Model Object type information. Fetches the ModelObject attribute
        /// delcared for this Activity.
        /// </summary>
        static ModelObjectAttribute Metadata
        {
            // Throws if the class loses its ModelObject attribute.
            get { return (typeof(PickToolUtility).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute); }
        }
        #endregion Model Object Mapping

        #region  Activity Mapping
        /// <summary>
        /// Maps to the 'machineObject' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> MachineObject
        {
            // Lower-case "machineObject" key, which is the tool to pick.
            get { return new ParameterAccessor<MachineObjectReference>(this, "machineObject"); }
        }

        /// <summary>
        /// Maps to the 'robotArm' parameter of this activity data.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> RobotArm
        {
            // Lower-case "robotArm" key. The property name is capitalised, but the key is not.
            get { return new ParameterAccessor<MachineObjectReference>(this, "robotArm"); }
        }
        #endregion Activity Mapping
    }
}
