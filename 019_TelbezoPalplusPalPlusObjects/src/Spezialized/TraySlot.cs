/*
 * Caches the state of one holder slot: the slot object read from the machine data service, the
 * tray reference and object that are the slot's first child, and the tray type and vial type
 * resolved through the owning container's TraySystem. Update re-reads the slot and passes the
 * tray's type references to ChangeTrayType and ChangeVialType. Those methods look each reference
 * up in the TraySystem's loaded type lists and throw when it is unknown. Setting the tray type
 * also derives BinCount. MakeSlotEmpty resets the cached tray state, and TraySystem writes
 * TrayReference and TrayObject directly while persisting a slot.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using System;
using System.Linq;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized {
    internal class TraySlot {
        readonly TrayContainer trayContainer;
        /// <summary>
        /// Fixed at construction; unlike the container, it is not checked for null.
        /// </summary>
        readonly MachineObjectReference slotReference;

        /// <summary>
        /// Result of the last full read of the slot; kept unchanged when a later read returns null.
        /// </summary>
        IMachineObjectData slotDataObject;
        IMachineObjectData trayTypeObject;
        IMachineObjectData vialTypeObject;
        MachineObjectReference trayReference;
        /// <summary>
        /// Zero means not yet assigned; see the Index setter.
        /// </summary>
        int index;
        /// <summary>
        /// Derived only in the TrayTypeObject setter and reset to zero by MakeSlotEmpty.
        /// </summary>
        int binCount;

        internal TraySlot(TrayContainer trayContainer, MachineObjectReference slotReference) {
            if (trayContainer == null) {
                throw new ArgumentNullException("trayContainer");
            }
            this.trayContainer = trayContainer;
            this.slotReference = slotReference;
        }

        /// <summary>
        /// Re-reads the slot and takes its first child as the tray. A tray object passed in must
        /// belong to that child, or the data is rejected. If the slot has no child, the cached tray
        /// and type values are cleared.
        /// </summary>
        internal void Update(IMachineDataService dataService, IMachineObjectData trayObject) {
            slotDataObject = dataService.GetMachineObject(slotReference, ParameterFragment.Full);
            // When the slot itself cannot be read, every cached value keeps its previous state.
            if (slotDataObject != null) {
                // Only the first child is taken as the tray; any further children are ignored.
                trayReference = slotDataObject.Children.FirstOrDefault();

                if (trayReference != null) {
                    // get the tray data object
                    if (trayObject == null) {
                        // Read in full, because the rack and well plate branches below take their
                        // type references from it.
                        trayObject = dataService.GetMachineObject(trayReference, ParameterFragment.Full);
                    }
                    else if (!Object.Equals(trayObject.GetReference(), trayReference)) {
                        throw new System.IO.InvalidDataException("The given TrayObject does not macht with the Slots Child!");
                    }

                    // Set before the type lookups, so the tray object is already replaced when
                    // ChangeTrayType or ChangeVialType throws.
                    this.TrayObject = trayObject;

                    // The slot has a child but its data could not be read: both types are cleared
                    // while TrayReference keeps the child.
                    if (trayObject == null) {
                        this.ChangeTrayType(null);
                        this.ChangeVialType(null);
                    }
                    else if (trayReference.DescriptionName == Rack.ClassDescriptionName) {
                        var rack = trayObject.ToModelObject<Rack>();
                        MachineObjectReference rackTypeReference = rack.RackType.ValueOrDefault;
                        MachineObjectReference vialTypeReference = rack.RackItemType.ValueOrDefault;
                        this.ChangeTrayType(rackTypeReference);
                        this.ChangeVialType(vialTypeReference);
                    }
                    else if (trayReference.DescriptionName == WellPlate.ClassDescriptionName) {
                        var wellPlate = trayObject.ToModelObject<WellPlate>();
                        MachineObjectReference wellPlateTypeReference = wellPlate.WellPlateType.ValueOrDefault;
                        this.ChangeTrayType(wellPlateTypeReference);
                    }
                }
                else {
                    this.MakeSlotEmpty();
                }
            }
        }

        /// <summary>
        /// Passing null makes Update read the tray object from the service instead of checking a
        /// given one.
        /// </summary>
        public void Reload(IMachineDataService dataService) {
            this.Update(dataService, null);
        }

        public TrayKind TrayKind {
            get {
                // For example, a custom rack type gives RackCustom, and a slot with no resolved
                // type gives None.
                return (this.TrayTypeObject == null)
                    ? TrayKind.None
                    : TraySystem.GetTrayKind(this.TrayTypeObject.GetReference());
            }
        }

        public TrayContainer TrayContainer {
            get { return trayContainer; }
        }

        public TraySystem TraySystem {
            get { return this.TrayContainer.TraySystem; }
        }

        public int Index {
            get { return index; }
            // Once a non-zero index is stored, any further assignment throws; assigning zero while
            // the index is still zero leaves it assignable.
            internal set {
                if (index != 0) {
                    throw new InvalidOperationException("Overriding a slot index is not allowed.");
                }
                index = value;
            }
        }

        public MachineObjectReference SlotReference {
            get { return slotReference; }
        }

        public IMachineObjectData SlotObject {
            get { return slotDataObject; }
        }

        public MachineObjectReference TrayReference {
            get { return trayReference; }
            internal set { trayReference = value; }
        }

        /// <summary>
        /// Cleared and then set to the saved rack or well plate by TraySystem's persist step, and
        /// set by Update.
        /// </summary>
        internal IMachineObjectData TrayObject { get; set; }

        public int BinCount {
            get { return binCount; }
        }

        public bool HasTray {
            // Depends on the resolved tray type, not on TrayReference, so a slot holding a tray
            // whose type could not be resolved reports no tray.
            get { return this.TrayTypeObject != null; }
        }

        public IMachineObjectData TrayTypeObject {
            get { return this.trayTypeObject; }
            private set {
                this.trayTypeObject = value;
                // Custom types count their cavity children. Other types multiply Rows by Columns;
                // for example 8 rows and 12 columns give 96 bins.
                if (this.trayTypeObject.MachineObjectDescription.DescriptionName == Rack.ClassCustomTypeDescriptionName) {
                    this.binCount = value.Children.Count(c => c.DescriptionName == "RackCavityDescription");
                }
                else if (this.trayTypeObject.MachineObjectDescription.DescriptionName == WellPlate.ClassCustomTypeDescriptionName) {
                    this.binCount = value.Children.Count(c => c.DescriptionName == "WellPlateCavityDescription");
                }
                else {
                    this.binCount = (value == null) ? 0 : value.GetValue<int>("Rows") * value.GetValue<int>("Columns");
                }
            }
        }

        public IMachineObjectData VialTypeObject {
            get { return this.vialTypeObject; }
            private set { this.vialTypeObject = value; }
        }

        /// <summary>
        /// Types are resolved against the TraySystem's cached list, not the data service. Without a
        /// TraySystem nothing changes. A null reference clears only the field, without going
        /// through the setter.
        /// </summary>
        public void ChangeTrayType(MachineObjectReference trayTypeReference) {
            TraySystem traySystem = this.TraySystem;
            if (traySystem != null) {
                if (trayTypeReference != null) {
                    var trayTypeData = traySystem.GetTrayType(trayTypeReference);
                    if (trayTypeData != null) {
                        this.TrayTypeObject = trayTypeData;
                    }
                    else {
                        throw new PalResourceNotAvailableException(string.Format("Unknown tray type {0}", trayTypeReference));
                    }
                }
                else {
                    this.trayTypeObject = null;
                }
            }
        }

        /// <summary>
        /// Works like ChangeTrayType, resolving the reference against the TraySystem's cached vial
        /// types.
        /// </summary>
        public void ChangeVialType(MachineObjectReference vialTypeReference) {
            TraySystem traySystem = this.TraySystem;
            if (traySystem != null) {
                if (vialTypeReference != null) {
                    var vialTypeData = traySystem.GetVialType(vialTypeReference);
                    if (vialTypeData != null) {
                        this.VialTypeObject = vialTypeData;
                    }
                    else {
                        throw new PalResourceNotAvailableException(string.Format("Unknown vial type {0}", vialTypeReference));
                    }
                }
                else {
                    this.vialTypeObject = null;
                }
            }
        }

        /// <summary>
        /// Clears only the cached tray state; nothing is deleted in the data service, and Index,
        /// SlotReference and SlotObject are kept.
        /// </summary>
        internal void MakeSlotEmpty() {
            this.trayReference = null;
            this.trayTypeObject = null;
            this.vialTypeObject = null;
            this.TrayObject = null;
            this.binCount = 0;
        }
    }

}
