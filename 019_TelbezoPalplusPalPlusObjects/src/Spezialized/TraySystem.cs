/*
 * Keeps an in-memory model of every tray container with its slots, plus the known tray types and
 * vial types. The model is loaded from the machine data service and kept current from change
 * events. Reload rebuilds all lists, UpdateMachineObjectChanged applies single create, modify and
 * delete events to containers and slots, and Store writes slot configurations back by deleting and
 * creating rack or well plate objects as the tray kind changes. Reload, Store and event handling
 * run under storeSYNC. The _isStoring flag makes events raised on the same thread during Reload or
 * Store return at once, while events from other threads wait for the lock. Lookups resolve
 * positions, slots and types from the cached lists.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation;

using NLog;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized {
    internal class TraySystem {
        /// <summary>
        /// UTC time at which the last Reload started; MinValue until the first Reload.
        /// </summary>
        DateTime lastUpdated = DateTime.MinValue;

        readonly List<TrayContainer> trayContainers = new List<TrayContainer>();
        readonly List<IMachineObjectData> trayTypeObjects = new List<IMachineObjectData>();
        readonly List<IMachineObjectData> vialTypeObjects = new List<IMachineObjectData>();
        /// <summary>
        /// True while Reload or Store runs; it is checked under storeSYNC, and the lock is
        /// re-entrant, so it stops nested event handling and nested Reload calls on the same
        /// thread.
        /// </summary>
        private bool _isStoring;
        object storeSYNC = new object();

        static readonly Logger logger = LogManager.GetLogger(typeof(TraySystem).FullName);

        /// <summary>
        /// Searches in two passes. The first matches the tray reference's address exactly; the
        /// second matches only the object name taken from the URI, so a rack with the same name
        /// still matches when other parts of the address differ. Only slots with a resolved tray
        /// type and at least one bin qualify. The index is not checked against BinCount here; it is
        /// passed on with the slot index. Returns null when no slot matches.
        /// </summary>
        public ISamplePosition GetVialLocation(Uri rackAddress, int index) {
            if (rackAddress == null) {
                throw new ArgumentNullException("rackAddress");
            }
            if (index < 0) {
                throw new ArgumentException("index must be zero or geater");
            }

            foreach (var container in Containers) {
                foreach (var slot in container.Slots) {
                    if (slot.HasTray && slot.BinCount > 0 && slot.TrayReference.Address.Equals(rackAddress)) {
                        return SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, index);
                    }
                }
            }
            
            var rackMachineObjectReference = MachineObjectReference.FromAddress(rackAddress);
            foreach (var container in Containers) {
                foreach (var slot in container.Slots) {
                    if (slot.HasTray && slot.BinCount > 0 && slot.TrayReference.ObjectName.Equals(rackMachineObjectReference.ObjectName)) {
                        return SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, index);
                    }
                }
            }
            return null;
        }

        public ISamplePosition ParseLocation(string vialLocation) {
            ISamplePosition machinePosition;
            // Only the position from the out parameter is returned; the call's own return value is
            // not used.
            SamplePosition.CheckVialPosition(this, vialLocation, out machinePosition);
            return machinePosition;
        }

        /// <summary>
        /// Linear search over the types loaded by the last Reload. Null means unknown, which both
        /// ChangeSlot and TraySlot.ChangeTrayType turn into PalResourceNotAvailableException.
        /// </summary>
        public IMachineObjectData GetTrayType(MachineObjectReference trayTypeReference) {
            if (trayTypeReference == null) {
                throw new ArgumentNullException("trayTypeReference");
            }

            return this.trayTypeObjects.FirstOrDefault(candidate => trayTypeReference.Equals(candidate.GetReference()));
        }

        public IMachineObjectData GetVialType(MachineObjectReference vialTypeReference) {
            if (vialTypeReference == null) {
                throw new ArgumentNullException("vialTypeReference");
            }

            return this.vialTypeObjects.FirstOrDefault(candidate => vialTypeReference.Equals(candidate.GetReference()));
        }

        public static TraySystem Create(IMachineDataService dataService) {
            if (dataService == null) {
                throw new ArgumentNullException("dataService");
            }

            var result = new TraySystem();
            logger.Trace("Created new TraySystem");
            // The new instance is fully loaded before it is returned.
            result.Reload(dataService);
            return result;
        }


        public DateTime LastUpdated {
            get { return this.lastUpdated; }
        }

        /// <summary>
        /// Returns true only when the event changed the model. Containers are recognised by the
        /// tray container capability and trays by the ITray capability; objects with neither return
        /// false. The event object is cast to the concrete MachineObjectData type.
        /// </summary>
        internal bool UpdateMachineObjectChanged(IMachineDataService dataService, Telbezo.Palplus.PalPlusApi.MachineObjectEventArgs machineObjectEventArg) {
            lock (storeSYNC) {
                if (_isStoring) {
                    return false;
                }
                var data = (MachineObjectData)machineObjectEventArg.ModifiedMachineObject;
                var reference = data.GetReference();
                var changedType = machineObjectEventArg.ChangedType;
                var description = data.MachineObjectDescription;
                var parent = machineObjectEventArg.Parent;

                if (description.HasCapability(TrayContainer.CapabilityTrayContainer)) {
                    var container = this.GetContainer(reference);
                    switch (changedType) {
                        case MachineObjectChangedType.Created:
                            // A Created event for a known container replaces it with a freshly
                            // built one instead of adding a duplicate.
                            if (container != null) {
                                logger.Trace("Remove existing container befor creating it new:" + container);
                                this.trayContainers.Remove(container);
                            }
                            container = TrayContainer.Create(dataService, this, data, false);
                            this.trayContainers.Add(container);
                            return true;
                        case MachineObjectChangedType.Modified:
                            logger.Trace("Unknown Scenario: handling Modified TrayHolder: " + data);
                            return false;
                        case MachineObjectChangedType.Deleted:
                            if (container != null) {
                                this.trayContainers.Remove(container);
                                return true;
                            }
                            logger.Debug("TrayContainer not found to delete: " + data);
                            return false;
                        default:
                            return false;
                    }
                }

                if (description.HasCapability(Capabilities.ITray)) {
                    // The slot is found by the event's parent when one is given, otherwise by the
                    // tray it currently holds. A tray that matches neither gives a null slot, and
                    // the event is then ignored.
                    TraySlot slot = (parent != null) ? this.GetSlot(parent) : this.GetSlotOfTray(reference);
                    if (slot == null) {
                        logger.Debug("TraySlot not found for tray: " + data);
                        return false;
                    }
                    switch (changedType) {
                        case MachineObjectChangedType.Created:
                            // Created and Modified both re-read the slot using the event's tray
                            // data; Update throws when that data is not the slot's first child.
                            slot.Update(dataService, data);
                            return true;
                        case MachineObjectChangedType.Modified:
                            slot.Update(dataService, data);
                            return true;
                        case MachineObjectChangedType.Deleted:
                            // Only the cached slot state is cleared; the data service has already
                            // removed the tray.
                            slot.MakeSlotEmpty();
                            return true;
                        default:
                            return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A call made while storing, for example re-entered on the same thread, returns without
        /// reloading.
        /// </summary>
        public void Reload(IMachineDataService dataService) {
            if (dataService == null) {
                throw new ArgumentNullException("dataService");
            }
            lock (storeSYNC) {
                if (_isStoring) {
                    return;
                }
                _isStoring = true;
                try {
                    this.lastUpdated = DateTime.UtcNow;
                    logger.Info("Reloading TraySystem at " + this.lastUpdated);

                    // Types are loaded before containers, so any type lookups made while
                    // containers are built see the new types.
                    this.trayTypeObjects.Clear();
                    var capabilityTypes = dataService.GetMachineObjects(MachineObjectReference.FromCapability(TrayContainer.CapabilityITrayType));
                    this.trayTypeObjects.AddRange(capabilityTypes);
                    // Fallback when no object carries the tray type capability: the rectangle and
                    // custom type descriptions of racks and well plates are collected instead.
                    if (this.trayTypeObjects.Count == 0) {
                        this.trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription(Rack.ClassTypeRectangleDescriptionName), ParameterFragment.Simple, true));
                        this.trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription(WellPlate.ClassTypeRectangleDescriptionName), ParameterFragment.Simple, true));
                        this.trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription(Rack.ClassCustomTypeDescriptionName), ParameterFragment.Simple, true));
                        this.trayTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription(WellPlate.ClassCustomTypeDescriptionName), ParameterFragment.Simple, true));
                    }

                    this.vialTypeObjects.Clear();
                    var capabilityVialTypes = dataService.GetMachineObjects(MachineObjectReference.FromCapability(TrayContainer.CapabilityIRackItemType));
                    this.vialTypeObjects.AddRange(capabilityVialTypes);
                    // The same fallback for vial types, using vial, cartridge and liner type
                    // descriptions.
                    if (this.vialTypeObjects.Count == 0) {
                        this.vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("VialTypeDescription"), ParameterFragment.Simple, true));
                        this.vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("CartridgeTypeDescription"), ParameterFragment.Simple, true));
                        this.vialTypeObjects.AddRange(dataService.GetMachineObjects(MachineObjectReference.FromDescription("LinerTypeDescription"), ParameterFragment.Simple, true));
                    }

                    var newContainers = dataService.GetMachineObjects(MachineObjectReference.FromCapability(TrayContainer.CapabilityTrayContainer), ParameterFragment.Normal, true);
                    var newContainerList = new List<IMachineObjectData>();
                    // The query result is copied to a list before the container list is cleared.
                    newContainerList.AddRange(newContainers);
                    this.trayContainers.Clear();
                    foreach (var containerObject in newContainerList) {
                        // Because the list was just cleared, this finds only containers added
                        // earlier in this loop, so a reference returned twice is reloaded instead
                        // of being added a second time.
                        var container = this.GetContainer(containerObject.GetReference());
                        if (container == null) {
                            container = TrayContainer.Create(dataService, this, containerObject, true);
                            this.trayContainers.Add(container);
                        }
                        else {
                            container.Reload(dataService, true);
                        }
                    }
                    // Ordered by description name, then by object name. For example, two
                    // containers of the same description named "H2" and "H1" end up as H1, H2.
                    this.trayContainers.Sort(SortContainers);
                }
                finally {
                    _isStoring = false;
                }
            }
        }

        private static int SortContainers(TrayContainer containerA, TrayContainer containerB) {
            var compare = containerA.ContainerReference.DescriptionName.CompareTo(containerB.ContainerReference.DescriptionName);
            if (compare == 0) {
                compare = containerA.ContainerReference.ObjectName.CompareTo(containerB.ContainerReference.ObjectName);
            }
            return compare;
        }

        public TrayContainer GetContainer(MachineObjectReference containerReference) {
            return this.trayContainers.FirstOrDefault(candidate => containerReference.Equals(candidate.ContainerReference));
        }

        public TrayContainer GetContainer(string name) {
            // Exact string equality on the object name; the first match in sorted order wins.
            return this.trayContainers.FirstOrDefault(candidate => candidate.ContainerReference.ObjectName == name);
        }

        /// <summary>
        /// Returns the first slot, in container and slot order, whose cached TrayReference equals
        /// the given one; null when none does.
        /// </summary>
        public TraySlot GetSlotOfTray(MachineObjectReference trayReference) {
            if (trayReference == null) {
                throw new ArgumentNullException("trayReference");
            }

            foreach (var container in this.Containers) {
                foreach (var slot in container.Slots) {
                    if (trayReference.Equals(slot.TrayReference)) {
                        return slot;
                    }
                }
            }
            return null;
        }

        public TraySlot GetSlot(MachineObjectReference slotReference) {
            if (slotReference == null) {
                throw new ArgumentNullException("slotReference");
            }

            foreach (var container in this.Containers) {
                foreach (var slot in container.Slots) {
                    if (slotReference.Equals(slot.SlotReference)) {
                        return slot;
                    }
                }
            }
            return null;
        }

        public IEnumerable<TrayContainer> Containers { get { return trayContainers; } }

        public IEnumerable<TrayContainer> GetContainersWithTrays() {
            // Which containers count as holding a tray is decided by the container's HasTray.
            return this.Containers.Where(container => container.HasTray);
        }

        /// <summary>
        /// Evaluated lazily, so slots are read from the lists as they are when enumeration happens.
        /// </summary>
        public IEnumerable<TraySlot> GetSlotsWithTrays() {
            foreach (var container in this.Containers) {
                foreach (var slot in container.Slots) {
                    if (slot.HasTray) {
                        yield return slot;
                    }
                }
            }
        }

        public IEnumerable<IMachineObjectData> TrayTypeObjects { get { return this.trayTypeObjects; } }

        public IEnumerable<IMachineObjectData> VialTypeObjects { get { return this.vialTypeObjects; } }

        /// <summary>
        /// First deletes the slot's current tray when its kind no longer fits the new type, then
        /// creates or updates the tray object under the slot.
        /// </summary>
        public void Store(IMachineDataService dataService, TraySlot slot) {
            lock (storeSYNC) {
                try {
                    this._isStoring = true;
                    MachineObjectReference trayTypeReference = (slot.TrayTypeObject != null) ? slot.TrayTypeObject.GetReference() : null;
                    this.UpdateSlotConfiguration(dataService, slot.SlotReference, trayTypeReference);
                    MachineObjectReference vialTypeReference = (slot.VialTypeObject != null) ? slot.VialTypeObject.GetReference() : null;
                    this.PersistSlotConfiguration(dataService, slot, trayTypeReference, vialTypeReference);
                }
                finally {
                    _isStoring = false;
                }
            }
        }

        /// <summary>
        /// Within each container, every delete step runs first, from the last slot to the first.
        /// The persist steps then run in slot order, so all trays that no longer fit are removed
        /// before any new tray of that container is created.
        /// </summary>
        public void Store(IMachineDataService dataService) {
            lock (storeSYNC) {
                try {
                    _isStoring = true;
                    foreach (var container in this.trayContainers) {
                        foreach (var slot in container.Slots.Reverse()) {
                            MachineObjectReference trayTypeReference = (slot.TrayTypeObject != null) ? slot.TrayTypeObject.GetReference() : null;
                            this.UpdateSlotConfiguration(dataService, slot.SlotReference, trayTypeReference);
                        }
                        foreach (var slot in container.Slots) {
                            MachineObjectReference trayTypeReference = (slot.TrayTypeObject != null) ? slot.TrayTypeObject.GetReference() : null;
                            MachineObjectReference vialTypeReference = (slot.VialTypeObject != null) ? slot.VialTypeObject.GetReference() : null;
                            this.PersistSlotConfiguration(dataService, slot, trayTypeReference, vialTypeReference);
                        }
                    }
                }
                finally {
                    _isStoring = false;
                }
            }
        }

        /// <summary>
        /// Accepts both tray references and type references. For example, a rack instance and a
        /// rectangle rack type both give Rack, and an unrecognised description gives None.
        /// </summary>
        internal static TrayKind GetTrayKind(MachineObjectReference trayOrType) {
            if (trayOrType == null) {
                return TrayKind.None;
            }
            if ((trayOrType.DescriptionName == Rack.ClassTypeRectangleDescriptionName) ||
                (trayOrType.DescriptionName == Rack.ClassDescriptionName)) {
                return TrayKind.Rack;
            }
            if ((trayOrType.DescriptionName == Rack.ClassCustomTypeDescriptionName)) {
                return TrayKind.RackCustom;
            }
            if ((trayOrType.DescriptionName == WellPlate.ClassTypeRectangleDescriptionName)
                || (trayOrType.DescriptionName == WellPlate.ClassDescriptionName)) {
                return TrayKind.Wellplate;
            }
            if ((trayOrType.DescriptionName == WellPlate.ClassCustomTypeDescriptionName)) {
                return TrayKind.WellplateCustom;
            }

            return TrayKind.None;
        }

        /// <summary>
        /// Folds the custom kinds into their standard kind, so switching a slot between a rectangle
        /// rack type and a custom rack type keeps the existing rack object.
        /// </summary>
        private static TrayKind GetBaseTrayKind(TrayKind kind) {
            if (kind == TrayKind.RackCustom) {
                return TrayKind.Rack;
            }
            if (kind == TrayKind.WellplateCustom) {
                return TrayKind.Wellplate;
            }
            return kind;
        }

        /// <summary>
        /// Deletes the slot's current tray only when a tray exists and its base kind differs from
        /// the new one. For example, Rack to Wellplate deletes it, Rack to RackCustom keeps it, and
        /// a null type gives None, which also deletes an existing rack.
        /// </summary>
        private void UpdateSlotConfiguration(IMachineDataService dataService, MachineObjectReference slotReference, MachineObjectReference trayType) {
            if (slotReference == null) throw new ArgumentNullException("slotReference");
            var slotObject = dataService.GetMachineObject(slotReference);
            if (slotObject == null) {
                Trace.TraceError("The specified slot was not found, objectId {0}", slotReference);
                return;
            }
            var currentTrayOnSlot = slotObject.Children.FirstOrDefault();

            var currentTrayKind = TraySystem.GetTrayKind(currentTrayOnSlot);
            var newTrayKind = TraySystem.GetTrayKind(trayType);
            if ((GetBaseTrayKind(newTrayKind) != GetBaseTrayKind(currentTrayKind)) && (currentTrayOnSlot != null)) {
                dataService.DeleteMachineObject(currentTrayOnSlot);
            }
        }

        /// <summary>
        /// Re-reads the slot's first child. When the base kind changes, a new rack or well plate
        /// object is created under the slot with a name generated by the service. The type
        /// references are then written to that tray and saved. When the new kind is None, nothing
        /// is created and TrayObject stays null.
        /// </summary>
        private void PersistSlotConfiguration(IMachineDataService dataService, TraySlot slot, MachineObjectReference trayTypeRef, MachineObjectReference rackItemTypeRef) {
            if (slot.SlotReference == null) {
                throw new NullReferenceException("slot.SlotReference");
            }

            var slotObject = dataService.GetMachineObject(slot.SlotReference);
            if (slotObject == null) {
                logger.Error("The specified slot was not found, objectId {0}", slot.SlotReference);
                return;
            }
            slot.TrayReference = slotObject.Children.FirstOrDefault();
            // Cleared here and set again only when a rack or well plate is saved below.
            slot.TrayObject = null;

            var currentTrayKind = TraySystem.GetTrayKind(slot.TrayReference);
            var newTrayKind = TraySystem.GetTrayKind(trayTypeRef);
            if (GetBaseTrayKind(newTrayKind) != GetBaseTrayKind(currentTrayKind)) {
                if ((newTrayKind == TrayKind.Rack)
                    || (newTrayKind == TrayKind.RackCustom)) {
                    var objectName = dataService.GenerateObjectName(MachineObjectReference.FromDescription(Rack.ClassDescriptionName));
                    if (objectName == null) {
                        throw new NullReferenceException("objectName");
                    }
                    // Built with a new GUID and then replaced by the reference the service returns
                    // from creation.
                    slot.TrayReference = MachineObjectReference.FromObject(Rack.ClassDescriptionName, objectName, Guid.NewGuid());
                    var newTrayObject = dataService.CreateMachineObject(slot.TrayReference, slot.SlotReference);
                    slot.TrayReference = newTrayObject.GetReference();
                }
                else if ((newTrayKind == TrayKind.Wellplate)
                    || (newTrayKind == TrayKind.WellplateCustom)) {
                    var objectName = dataService.GenerateObjectName(MachineObjectReference.FromDescription(WellPlate.ClassDescriptionName));
                    slot.TrayReference = MachineObjectReference.FromObject(WellPlate.ClassDescriptionName, objectName, Guid.NewGuid());
                    var newTrayObject = dataService.CreateMachineObject(slot.TrayReference, slot.SlotReference);
                    slot.TrayReference = newTrayObject.GetReference();
                }
            }

            if (slot.TrayReference != null) {
                if ((newTrayKind == TrayKind.Rack)
                    || (newTrayKind == TrayKind.RackCustom)) {
                    var rack = dataService.GetMachineObject(slot.TrayReference).ToModelObject<Rack>();
                    if (rack != null) {
                        // An update copy gets both type references and is saved; the same copy
                        // becomes the slot's TrayObject.
                        rack = rack.CreateUpdateObject();
                        rack.RackType.Value = trayTypeRef;
                        rack.RackItemType.Value = rackItemTypeRef;
                        slot.TrayObject = rack;
                        dataService.SaveMachineObject(rack);
                    }
                }
                else if ((newTrayKind == TrayKind.Wellplate)
                    || (newTrayKind == TrayKind.WellplateCustom)) {
                    var wellPlate = dataService.GetMachineObject(slot.TrayReference).ToModelObject<WellPlate>();
                    if (wellPlate != null) {
                        // A well plate stores only its tray type; the vial type reference is not
                        // written.
                        wellPlate = wellPlate.CreateUpdateObject();
                        wellPlate.WellPlateType.Value = trayTypeRef;
                        slot.TrayObject = wellPlate;
                        dataService.SaveMachineObject(wellPlate);
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the in-memory slot state; Store writes it to the data service. A null tray
        /// type empties the slot.
        /// </summary>
        internal void ChangeSlot(TraySlot slot, MachineObjectReference trayTypeReference, MachineObjectReference vialTypeReference) {
            if (trayTypeReference == null) {
                slot.MakeSlotEmpty();
            }
            else {
                var trayTypeData = this.GetTrayType(trayTypeReference);
                if (trayTypeData == null) {
                    throw new PalResourceNotAvailableException(string.Format("Unknown tray type {0}", trayTypeReference));
                }

                var span = trayTypeData.GetValue<int>(Rack.ClassSlotSpanParameter);
                // The type's slot span plus the slot index must not exceed 4. For example, index 2
                // with span 3 gives 5 and throws, while index 1 with span 3 gives 4 and passes.
                if (slot.Index + span > 4) {
                    throw new PalInvalidOperationException(
                        "Cannot create " + trayTypeData.Name + " on Slot " + slot.Index
                    );
                }
                // In that passing case, slots 2 and 3 of the same container are emptied.
                if ((slot.Index == 1) && (span == 3)) {
                    slot.TrayContainer.GetSlot(2).MakeSlotEmpty();
                    slot.TrayContainer.GetSlot(3).MakeSlotEmpty();
                }

                var trayKind = TraySystem.GetTrayKind(trayTypeReference);
                switch (trayKind) {
                    // A known type whose description maps to no kind changes nothing.
                    case TrayKind.None:
                        break;
                    case TrayKind.Rack:
                    case TrayKind.RackCustom:
                        slot.ChangeTrayType(trayTypeReference);
                        slot.ChangeVialType(vialTypeReference);
                        break;
                    case TrayKind.Wellplate:
                    case TrayKind.WellplateCustom:
                        // A well plate type rejects any vial type and clears the slot's vial type.
                        if (vialTypeReference != null) {
                            throw new PalInvalidOperationException("A Wellpalte cannot have a VialType!");
                        }
                        slot.ChangeTrayType(trayTypeReference);
                        slot.ChangeVialType(null);
                        break;
                }
            }
        }
    }
}
