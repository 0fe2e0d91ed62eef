/*
 * ToolStationModule positions a tool station by the X of its first child's
 * "DockingPositionLeftHead" value, plus the shared correction offset, instead of by a teach point.
 * Validate refetches the machine object with instance values and requires that child and that
 * value to exist.
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {
  /// <summary>
  /// A 3D model part for one module.
  /// </summary>
  internal class ToolStationModule : Module {

    /// <summary>
    /// Validates this instance.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid; otherwise <c>false</c>.</returns>
    protected internal override bool Validate() {
      // If the refetch returns null, the previously loaded object is kept.
      MachineObject = Robot.GetMachineObject(MachineObjectReference, ParameterFragment.AllValues | ParameterFragment.OnlyInstanceValues) ?? MachineObject;
      if (MachineObject == null) {
        return false;
      }
      var children = MachineObject.Children.ToArray();
      if (children.Count() == 0) {
        return false;
      }
      // Only the first child is inspected.
      IMachineObjectData drive = Robot.GetMachineObject(children[0], ParameterFragment.AllValues | ParameterFragment.OnlyInstanceValues);
      return TransformObject != null && MainVisual != null && drive != null && drive.IsSet("DockingPositionLeftHead") && MachineObject.ObjectState != DataObjectState.Faulted;
    }

    private Vector DockingPositionLeftHead {
      get {
        var children = MachineObject != null ? MachineObject.Children.ToArray() : new MachineObjectReference[0];
        MachineObjectReference child = children.FirstOrDefault();
        if (child == null) {
          // With no children the position falls back to Vector.Zero.
          return Vector.Zero;
        }
        IMachineObjectData childObject = Robot.GetMachineObject(child, ParameterFragment.AllValues | ParameterFragment.OnlyInstanceValues);
        Vector result;
        childObject.TryGetValue<Vector>("DockingPositionLeftHead", out result);
        return result;
      }
    }

    protected static Vector3D GetSlotOffset(int slotIndex) {
      // Slots are 1-based: slot 1 gives Y 0, and slot 3 gives 0.098 * 2 = 0.196.
      return new Vector3D(0, 0.098 * (slotIndex - 1), 0);
    }

    protected override void UpdateSpatial() {
      // Sets the transform offset directly instead of calling the base. The direct indexer throws
      // KeyNotFoundException for a description name missing from the table, whereas
      // Module.TeachPosition only logs a warning.
      TransformObject.OffsetX = DockingPositionLeftHead.X + correctionOffsets[MachineObject.DescriptionName];
    }
  }
}
