/*
 * Lets a single slot change wait until the machine data service reports that the target slot holds
 * the requested tray type and vial type. SetTarget records the three targets, resets a wait handle
 * and subscribes to MachineObjectChanged. The handler sets the handle once a tray event matches
 * all three targets, and Wait blocks on it. Finallize unsubscribes, releases any waiter and clears
 * the targets. Finallize must follow every SetTarget, otherwise IsPending stays true and the next
 * SetTarget throws.
 */
using System;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Modules;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// some logic around the DoChangeRackType and DoChangeVialType, making sure the operations complete before continuing;
    /// </summary>
    internal class TraySystemSlotChangeStateMachine
    {
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly TraySystemConfiguration configuration;
        private MachineObjectReference _targetChangedRackType;
        private MachineObjectReference _targetChangedVialType;
        private MachineObjectReference _targetSlot;
        /// <summary>
        /// Read and written under lock(this) together with the target fields; true from SetTarget
        /// until Finallize.
        /// </summary>
        private bool _changeSlotPending = false;

        /// <summary>
        /// Starts signaled, so a Wait with no target set returns true at once.
        /// </summary>
        private readonly ManualResetEvent _changeSlotWaiter = new ManualResetEvent(true);

        internal TraySystemSlotChangeStateMachine(TraySystemConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public bool IsPending
        {
            get
            {
                lock (this)
                {
                    return _changeSlotPending;
                }
            }
        }

        public void SetTarget(TraySlot slot, MachineObjectReference trayTypeReference,MachineObjectReference vialTypeReference)
        {
            if (IsPending)
                throw new DriverOperationFailedException("A change Slot operation is already in progress!");
            lock (this)
            {
                _changeSlotPending = true;
                // The reset comes before subscribing, so a match set by the handler cannot be
                // undone by a later reset.
                _changeSlotWaiter.Reset();
                configuration.MachineDataService.MachineObjectChanged +=
                    machineDataService_SlotChanged;

                _targetSlot = slot.SlotReference;
                _targetChangedRackType = trayTypeReference;
                _targetChangedVialType = vialTypeReference;
            }
            logger.Debug("Start Slot change. Traget:{0} Tray:{1} Vial:{2}",_targetSlot?.ObjectName,_targetChangedRackType?.ObjectName,_targetChangedVialType?.ObjectName);
        }

        public void Finallize()
        {
            lock (this)
            {
                configuration.MachineDataService.MachineObjectChanged -=
                    machineDataService_SlotChanged;
                
                // Setting the handle releases any thread still in Wait, which then returns true
                // without a match.
                _changeSlotWaiter.Set();
                _changeSlotPending = false;
                _targetSlot = null;
                _targetChangedRackType = null;
                _targetChangedVialType = null;
            }
        }

        internal bool Wait()
        {
            // Returns false when no match arrived within 15 seconds; the targets stay set until
            // Finallize.
            return _changeSlotWaiter.WaitOne(TimeSpan.FromSeconds(15));
        }

        private void machineDataService_SlotChanged(object sender, MachineObjectEventArgs machineObjectEventArgs)
        {
            // Events that arrive with no change pending are only logged.
            if (!IsPending)
            {
                //no change rack operation pending
                logger.Warn("No change slot pending!!");
                return;
            }
             

            MachineObjectData obj = (MachineObjectData)machineObjectEventArgs.ModifiedMachineObject;
            var changedType = machineObjectEventArgs.ChangedType;
            var objDesc = obj.MachineObjectDescription;
            var parent = machineObjectEventArgs.Parent;
            if (TraySystemConfiguration.IsTrayObject(objDesc))
            {
                logger.Debug("SlotChanged:<{0}>{1} Parent={3} Children={2} Obj={4}",changedType,obj.Name,obj.Children!=null?obj.Children.Count():0,parent!=null? parent.ObjectName:"None",machineObjectEventArgs);
                // Tray objects without the ITray capability are logged and then ignored.
                if (objDesc.HasCapability("ITray"))
                {
                    //not a type tray!
                    if (changedType == MachineObjectChangedType.ObjectCreated)
                    {
                        logger.Trace("skipped : newly created object");
                        return;
                    }
                    if (changedType == MachineObjectChangedType.ObjectDeleted && _targetChangedRackType != null )
                    {
                        logger.Trace("skipped : delete obj "+obj.Name);
                        return;//when deleting the old rack will get deleted as well and we dont want to interfere with the objChanged event!
                    }
                    // When the tray's own reference finds no slot, the event's parent is looked up
                    // as a slot instead.
                    TraySlot slot = configuration.TraySystem.GetSlotOfTray(obj.GetReference());
                    if (slot == null && machineObjectEventArgs.Parent != null)
                        slot = configuration.TraySystem.GetSlot(machineObjectEventArgs.Parent);

                    if (slot == null)
                    {
                        logger.Trace("skipped :slot is empty : target={0}", _targetSlot);
                        return;
                    }

                    

                    // This is the static object.Equals, so two null references also count as
                    // equal.
                    if (!Equals(slot.SlotReference, _targetSlot))
                    {
                        logger.Trace("skipped :wrong slot {0} || {1}", slot.SlotReference, _targetSlot);
                        return;
                    }

                    var changedTrayTypeReference = slot.TrayTypeObject?.GetReference();

                    // A null target matches a slot with no tray type object; for example,
                    // SetTarget(slot, null, null) is met by an event showing that slot with
                    // neither tray type nor vial type.
                    if (!Equals(_targetChangedRackType, changedTrayTypeReference))
                    {
                        logger.Trace("skipped :wrong TrayType {0} || {1}", _targetChangedRackType, changedTrayTypeReference);
                        return;
                    }

                    var changedVialTypeReference = slot.VialTypeObject?.GetReference();

                    if (!Equals(_targetChangedVialType,changedVialTypeReference))
                    {
                        logger.Trace("skipped :wrong Vial Type {0} || {1}",_targetChangedVialType,changedVialTypeReference);
                        return;
                    }
                    
                    logger.Debug("-->Found Match: Slot:{0} Tray:{1} Vial:{2}", _targetSlot?.ObjectName, _targetChangedRackType?.ObjectName, _targetChangedVialType?.ObjectName);
                    // The handle is set but the pending state is kept, so later events may set it
                    // again until Finallize clears everything.
                    _changeSlotWaiter.Set();    
                }
            }
        }
    }
}
