/*
 * Holds trays on a cooler module. Trays mount on its "LargeTrayMounting" visual, and its tray
 * container is found from the module's own reference. Every slot is placed on the module itself
 * with zero offset, so trays in different slots share one position.
 */
using System.ServiceModel;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class TrayCoolerModule: TrayContainerBase
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();

            AttachVisual = InteractionModel.GetInteractionObject("LargeTrayMounting") as ModelVisual3D;
        }

        protected override TrayContainer GetTrayContainer()
        {
            return this.Robot.GetTrayContainer(MachineObjectReference);
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            return this;
        }

        protected override Vector3D GetSlotOffset(int index, int slotSpan)
        {
            return new Vector3D(0, 0, 0); 
        }
    }
}
