using Telbezo.Palplus.Base;
using System;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {

  /// <summary>
  /// A 3D model part for one specific machine in the robot model.
  /// </summary>
  internal abstract class Part : Spatial {
    /// <summary>
    /// Must be called before the reference is used; null throws and leaves the reference unchanged.
    /// </summary>
    protected internal virtual void Initialize(MachineObjectReference machineObjectReference) {
      if (machineObjectReference == null) {
        throw new ArgumentNullException("machineObjectReference");
      }
      MachineObjectReference = machineObjectReference;
    }

    /// <summary>
    /// Gets the machine object reference of this part.
    /// </summary>
    public MachineObjectReference MachineObjectReference {
      get;
      protected set;
    }

    /// <summary>
    /// Validates this instance.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid; otherwise <c>false</c>.</returns>
    protected internal override bool Validate() {
      // A part is valid only once both its transform and main visual have been resolved.
      return TransformObject != null && MainVisual != null;
    }
  }
}
