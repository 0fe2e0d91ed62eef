/*
 * Builds the drawers of a stack module and moves them to match their reported status. Initialize
 * reads the numeric codes for Opened, HalfOpened and Closed from the drawer description, then
 * creates one StackDrawer per child machine object, numbered from 1 in child order. Drawer states
 * arrive in two ways: UpdateData polls each drawer's DrawerStatus, and ConsumeUpdatePacket applies
 * pushed packets. Both paths go through UpdateDrawerState, which turns a code into 2, 1 or 0
 * steps. All tray slots are placed on the first drawer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class StackModule : TrayContainerBase, IStateObserver
    {
        private readonly List<StackDrawer> drawers = new List<StackDrawer>();
        /// <summary>
        /// These are the status codes UpdateDrawerState compares against. The defaults are 2, 1 and
        /// 0 (drawerClosed gets 0 as the int default), and they apply until Initialize finds the
        /// description values.
        /// </summary>
        private int drawerOpened = 2;
        private int drawerHalfOpened = 1;
        private int drawerClosed;

        protected internal override void Initialize(MachineObjectReference machineObjectReference)
        {
            base.Initialize(machineObjectReference);
            IMachineObjectDescriptionData drawerDescription = this.Robot.GetMachineObjectDescription("StackDrawerDescription");
            if (drawerDescription != null)
            {
                IParameterDescription<int> drawerStatus = drawerDescription.GetParameterDescription<int>("DrawerStatus");
                if (drawerStatus != null)
                {
                    this.drawerOpened = drawerStatus.EnumValues.GetValueByOptionName("Opened");
                    this.drawerHalfOpened = drawerStatus.EnumValues.GetValueByOptionName("HalfOpened");
                    this.drawerClosed = drawerStatus.EnumValues.GetValueByOptionName("Closed"); 
                }
            }

            IMachineObjectData moData = this.Robot.GetMachineObject(machineObjectReference, ParameterFragment.All);
            if (moData != null)
            {
                MachineObjectReference[] dataChildren = moData.Children.ToArray();
                for (int index = 0; index < dataChildren.Length; index++)
                {
                    // The number is index + 1 so it matches the 1-based "Drawer<n>" object names
                    // and GetDrawer.
                    var drawer = new StackDrawer(this, index + 1);
                    drawer.Parent = this;
                    this.drawers.Add(drawer);
                    // Every drawer is given the module's own interaction model, so each looks up
                    // its "Drawer<n>" objects in that one model.
                    drawer.Initialize(this.InteractionModel);
                    drawer.Initialize(dataChildren[index]);
                }
            }
        }

        protected override void UpdateData()
        {
            base.UpdateData();

            foreach (StackDrawer drawer in drawers)
            {
                // Drawers with no machine object reference are skipped.
                if(drawer.MachineObjectReference != null)
                {
                    IMachineObjectData moData = this.Robot.GetMachineObject(
                        drawer.MachineObjectReference,
                        ParameterFragment.Miscellaneous);

                    int state = 0;
                    // If DrawerStatus cannot be read, the drawer keeps its current position.
                    if (moData.TryGetValue("DrawerStatus", out state))
                    {
                        UpdateDrawerState(drawer, state);
                    }
                }
            }
        }

        protected override TrayContainer GetTrayContainer()
        {
            IMachineObjectData moData = MachineObject;
            // The stack's tray container comes from its first child only. With no children it is
            // null.
            if (moData != null && moData.Children.Count() > 0)
            {
                return this.Robot.GetTrayContainer(moData.Children.FirstOrDefault());
            }

            return null;
        }

        protected override Spatial GetSlotParent(int slotIndex)
        {
            // Every slot is placed on the first drawer whatever slotIndex is. This returns null if
            // no drawers were built.
            return this.drawers.FirstOrDefault();
        }

        protected override Vector3D GetSlotOffset(int slotIndex, int slotSpan)
        {
            // Slots are 0.089 apart along Y, starting at -0.139 for slot 1, with Z fixed at -0.01.
            // For example, slot 3 gives Y = -0.139 + 2 * 0.089 = 0.039.
            return new Vector3D(0, -0.139 + (slotIndex - 1) * 0.089, -0.01);
        }

        /// <summary>
        /// The index is 1-based, and anything outside 1..Count gives null.
        /// </summary>
        private StackDrawer GetDrawer(int drawerIndex)
        {
            if (drawerIndex < 1 || drawerIndex > this.drawers.Count)
            {
                return null;
            }
            return this.drawers[drawerIndex - 1];
        }

        protected internal override bool Validate()
        {
            // The module is valid only if the base checks pass and there is exactly one drawer for
            // each current child.
            return base.Validate() && this.drawers.Count == this.MachineObject.Children.Count();
        }

        bool IStateObserver.ConsumeUpdatePacket(DataLoggingPacket packet)
        {
            if (packet.ParameterName == "DrawerStatus")
            {
                // The packet is matched to a drawer by ObjectId, and the first match is used. Data
                // is cast to int.
                StackDrawer drawer = drawers.FirstOrDefault(candidate => packet.ObjectId == candidate.MachineObjectReference.ObjectId);
                if (drawer != null)
                {
                    UpdateDrawerState(drawer, (int)packet.Data);

                    return true;
                }
            }
            // Returns true only for a DrawerStatus packet that belongs to one of these drawers, so
            // other packets are left for other observers.
            return false;
        }

        /// <summary>
        /// The checks run in order Opened, HalfOpened, Closed, so if two codes are equal the
        /// earlier one wins. A code that matches none of them leaves the drawer where it is.
        /// </summary>
        private void UpdateDrawerState(StackDrawer drawer, int value)
        {
            if (value == drawerOpened)
            {
                drawer.DrawTo(2);
            }
            else if (value == this.drawerHalfOpened)
            {
                drawer.DrawTo(1);
            }
            else if (value == this.drawerClosed)
            {
                drawer.DrawTo(0);
            }
        }
    }
}
