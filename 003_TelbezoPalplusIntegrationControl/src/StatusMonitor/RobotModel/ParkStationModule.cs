/*
 * Shows a park station with up to three tool slots and keeps the tools drawn in them in step with
 * machine data. Each direct child of the station's machine object is a slot, taken in order, and
 * the first child of each slot's data is the tool mounted there. A ToolPresent update packet from
 * any slot triggers UpdateData, which re-reads the station. It then calls ChangeTool for each slot
 * to detach the old tool and attach the new one at that slot's offset.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Media3D;

    internal class ParkStationModule : ToolStationModule, IStateObserver
    {
        protected override void InitializeSpatial()
        {
            base.InitializeSpatial();
            // The as cast leaves AttachVisual null when the ToolMounting object is missing or is
            // not a ModelVisual3D.
            this.AttachVisual = base.InteractionModel.GetInteractionObject("ToolMounting") as ModelVisual3D;
        }

        public ParkStationModule() { }

        /// <summary>
        /// Returns false while there is no machine object. Returns true only for a ToolPresent
        /// packet whose object is a direct child of the station.
        /// </summary>
        bool IStateObserver.ConsumeUpdatePacket(DataLoggingPacket packet)
        {
            if (MachineObject == null)
            {
                return false;
            }
            if ((packet.ParameterName == "ToolPresent") && MachineObject.Children.Any<MachineObjectReference>(child => (child.ObjectId == packet.ObjectId)))
            {
                this.UpdateData();
                return true;
            }
            return false;
        }

        protected override void UpdateData()
        {
            // Keeps the previous object when the fetch returns null.
            base.MachineObject = base.Robot.GetMachineObject(this.MachineObjectReference, ParameterFragment.All) ?? base.MachineObject;
            MachineObjectReference[] referenceArray = (base.MachineObject != null) ? base.MachineObject.Children.ToArray<MachineObjectReference>() : new MachineObjectReference[0];
            for (int i = 0; i < referenceArray.Length; i++)
            {
                MachineObjectReference reference = referenceArray[i];
                IMachineObjectData data = base.Robot.GetMachineObject(reference, ParameterFragment.None);
                if (data == null)
                {
                    continue;
                }
                MachineObjectReference mountReference = data.Children.FirstOrDefault<MachineObjectReference>();
                // Child index 0 maps to slot 1. A slot whose data has no child gets a null
                // reference, which clears it, and slots past the third are ignored by the bounds
                // check.
                this.ChangeTool(mountReference, i + 1);
            }
        }

        private void ChangeTool(MachineObjectReference toolReference, int slotIndex)
        {
            if ((slotIndex >= 1) && (slotIndex <= this.tools.Length))
            {
                this.ChangeTool((toolReference != null) ? base.Robot.GetTool(toolReference) : null, slotIndex);
            }
        }

        private void ChangeTool(Tool newTool, int slotIndex)
        {
            Tool tool = this.tools[slotIndex - 1];
            if (tool != newTool)
            {
                // The old tool is detached only if it is still parented here, so a tool that has
                // already moved to another parent is left alone.
                if ((tool != null) && (tool.Parent == this))
                {
                    tool.Detach();
                    tool.Parent = null;
                }
                this.tools[slotIndex - 1] = newTool;
                if (newTool != null)
                {
                    newTool.Parent = this;
                    // The slot number sets the tool's position, so the tool in slot 2 sits at
                    // GetSlotOffset(2).
                    newTool.Translation = ToolStationModule.GetSlotOffset(slotIndex);
                    newTool.Attach();
                }
            }
        }

        private readonly Tool[] tools = new Tool[3];
    }
}
