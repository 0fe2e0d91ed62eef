/*
 * Holds trays on a plate module. Trays mount on its "LargeTrayMounting" visual, its tray container
 * is found from the module's own reference, and every slot is placed on the module itself.
 */
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class TrayPlateModule : TrayContainerBase
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();
            this.AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
        }

        protected override TrayContainer GetTrayContainer()
        {
            return this.Robot.GetTrayContainer(MachineObjectReference);
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            return this;
        }

        /// <summary>
        /// Trays spanning several slots step 0.0884 along Y from 0.00035. Single-slot trays step
        /// 0.0895 from -0.09035 with Z 0.013. For example, slot 2 with span 1 gives Y = -0.00085,
        /// and slot 3 with span 2 gives Y = 0.17715.
        /// </summary>
        protected override Vector3D GetSlotOffset(int index, int slotSpan)
        {
            if (slotSpan > 1)
            {
                return new Vector3D(0, 0.00035 + 0.0884 * (index - 1), 0);
            }
            else
            {
                return new Vector3D(0, -0.09035 + 0.0895 * (index - 1), 0.013);
            }
        }
    }
}
