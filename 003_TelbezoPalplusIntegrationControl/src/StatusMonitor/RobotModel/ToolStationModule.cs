/*
 * Places tool stations from the docking position stored on their first child slot, not from teach
 * points. Validate refreshes the machine object with the Head fragment and checks the slot.
 * UpdateSpatial then sets the transform's X offset to the slot's docking X plus the station's
 * correction from Module's table.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Linq;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    internal class ToolStationModule : Module
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected internal override bool Validate()
        {
            // A null result from the Head fetch keeps the object already loaded by UpdateData.
            this.MachineObject = this.Robot.GetMachineObject(this.MachineObjectReference, ParameterFragment.Head) ?? this.MachineObject;

            if (this.MachineObject == null)
            {
                return false;
            }

            var children = this.MachineObject.Children.ToArray();
            if (!children.Any())
            {
                return false;
            }

            // Only the first child slot is checked, and it must have DockingPositionLeftHead set.
            // Unlike Module, no Robot1 teach point is required and base.Validate is not called.
            var slotObject = this.Robot.GetMachineObject(children[0], ParameterFragment.Head);
            return (this.TransformObject != null) && (this.MainVisual != null) &&
                (slotObject != null) && slotObject.IsSet("DockingPositionLeftHead") && (this.MachineObject.ObjectState != DataObjectState.Invalid);
        }

        /// <summary>
        /// Returns the zero vector in metres when there is no machine object, no slot, no left
        /// value, or no right value after a zero left value, and also when reading the slot throws
        /// PalException.
        /// </summary>
        private Vector GetDockingPositionVector()
        {
            var zero = new Vector(0, 0, 0, "m");
            if (this.MachineObject == null)
            {
                return zero;
            }

            var slotObjectReference = this.MachineObject.Children.FirstOrDefault();
            if (slotObjectReference == null)
            {
                return zero;
            }

            Vector dockingPosition = default(Vector);
            try
            {
                var slotObject = this.Robot.GetMachineObject(slotObjectReference, ParameterFragment.Head);
                if (!((IParameterContainer)slotObject).TryGetValue("DockingPositionLeftHead", out dockingPosition))
                {
                    return zero;
                }

                // left head is empty, using right head
                if (dockingPosition.Equals(zero))
                {
                    if (!((IParameterContainer)slotObject).TryGetValue("DockingPositionRightHead", out dockingPosition))
                    {
                        return zero;
                    }
                }

                return dockingPosition;
            }
            catch (PalException e)
            {
                logger.Debug("Error while reading slot object. {0}", e.Message);
            }

            return zero;
        }

        /// <summary>
        /// Slot 1 maps to zero, and each further slot adds 0.098 on Y. For example, slot 3 gives
        /// (0, 0.196, 0).
        /// </summary>
        protected static Vector3D GetSlotOffset(int slotIndex)
        {
            return new Vector3D(0, 0.098 * (slotIndex - 1), 0);
        }

        protected override void UpdateSpatial()
        {
            // Writes OffsetX directly, the same axis that Translation.X uses. The description name
            // must be in the correction table, because the indexer throws KeyNotFoundException
            // otherwise. For example, docking X 0.3 for ChangeStationDescription gives 0.3 −
            // 0.0035 = 0.2965.
            this.TransformObject.OffsetX = GetDockingPositionVector().X + Module.correctionOffsets[this.MachineObject.DescriptionName];
        }
    }
}
