/*
 * TrayContainerBase extends Module to keep one Tray part per slot of a tray container. On each
 * UpdateSpatial it creates and attaches trays for occupied slots, repositions them, and detaches
 * them when a slot empties. Subclasses supply the container, the parent of each slot's tray and
 * the per-slot offset. The plate and cooler modules use themselves as parent and mount trays on
 * "LargeTrayMounting".
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {

  /// <summary>
  /// A 3D model part for one tray container.
  /// </summary>
  internal abstract class TrayContainerBase : Module {
    /// <summary>
    /// Index i holds the tray for slot i + 1.
    /// </summary>
    private Tray[] trays;

    protected abstract TrayContainer GetTrayContainer();

    protected abstract Spatial GetSlotParent(int slotIndex);

    protected abstract Vector3D GetSlotOffset(int slotIndex, int slotSpan);

    protected TrayContainer TrayContainer {
      get;
      private set;
    }

    protected override void UpdateData() {
      base.UpdateData();
      // The container is fetched until one is found, then reused for every later update.
      TrayContainer = TrayContainer ?? GetTrayContainer();
    }

    protected override void UpdateSpatial() {
      base.UpdateSpatial();
      var container = TrayContainer;
      if (container != null) {
        if (trays == null) {
          // Sized once from the first SlotCount seen; later updates iterate this same length.
          trays = new Tray[TrayContainer.SlotCount];
        }
        for (int i = 0; i < trays.Length; i++) {
          TraySlot slot = container.GetSlot(i + 1);
          // Slots holding a tray are passed on with their reference; empty slots take the detach
          // branch in SetTray.
          if (slot.HasTray) {
            // Tray types without a "SlotSpan" parameter count as spanning one slot.
            int slotSpan = slot.TrayTypeObject.MachineObjectDescription.HasParameter("SlotSpan") ? slot.TrayTypeObject.GetValue<int>("SlotSpan") : 1;
            SetTray(GetSlotParent(slot.Index), slot.Index, slotSpan, slot.TrayReference, "RackType" + slot.TrayTypeObject.Name);
          } else {
            SetTray(null, slot.Index, 1, null, null);
          }
        }
      }
    }

    private void SetTray(Spatial parent, int slotIndex, int slotSpan, MachineObjectReference rackReference, string rackTypeName) {
      if (rackReference != null) {
        // An existing tray is only repositioned, not recreated, even if the rack reference in that
        // slot differs.
        var tray = trays[slotIndex - 1];
        if (tray == null) {
          tray = SpatialFactory.CreateSpatial(rackTypeName) as Tray;
          // If the factory yields no Tray, the slot stays empty and creation is retried on the
          // next update.
          if (tray != null) {
            trays[slotIndex - 1] = tray;
            tray.Parent = parent;
            tray.Initialize(rackReference);
            tray.Attach();
          }
        }
        if (tray != null) {
          // Reapplied on every update, so offsets follow span changes.
          tray.Translation = GetSlotOffset(slotIndex, slotSpan);
        }
      } else {
        var tray = trays[slotIndex - 1];
        if (tray != null) {
          // Detach runs while Parent is still set, then the slot is cleared so a later tray can be
          // created.
          tray.Detach();
          tray.Parent = null;
          trays[slotIndex - 1] = null;
        }
      }
    }

    /// <summary>
    /// Validates this instance.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid; otherwise <c>false</c>.</returns>
    protected internal override bool Validate() {
      return TrayContainer != null && base.Validate();
    }
  }

  /// <summary>
  /// A 3D model part for one tray plate.
  /// </summary>
  internal class TrayPlateModule : TrayContainerBase {
    protected override void InitializeSpatial() {
      base.InitializeSpatial();
      AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
    }

    protected override TrayContainer GetTrayContainer() {
      return Robot.GetTrayContainer(MachineObjectReference);
    }

    protected override Spatial GetSlotParent(int slotIndex) {
      return this;
    }

    protected override Vector3D GetSlotOffset(int index, int slotSpan) {
      if (slotSpan > 1) {
        // Example for slot 2: a span of 2 gives Y 0.00035 + 0.0884 = 0.08875; a span of 1 gives Y
        // -0.09035 + 0.0895 = -0.00085 with Z 0.013.
        return new Vector3D(0, 0.00035 + 0.0884 * (index - 1), 0);
      } else {
        return new Vector3D(0, -0.09035 + 0.0895 * (index - 1), 0.013);
      }
    }
  }

  /// <summary>
  /// A 3D model part for one tray cooler.
  /// </summary>
  internal class TrayCoolerModule : TrayContainerBase {
    protected override void InitializeSpatial() {
      base.InitializeSpatial();
      AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
    }

    protected override TrayContainer GetTrayContainer() {
      return Robot.GetTrayContainer(MachineObjectReference);
    }

    protected override Spatial GetSlotParent(int slotIndex) {
      return this;
    }

    protected override Vector3D GetSlotOffset(int index, int slotSpan) {
      // Every cooler slot puts its tray at the container's origin.
      return new Vector3D(0, 0, 0);
    }
  }
}
