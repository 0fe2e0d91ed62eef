/*
 * Holds the tray view-model state built from a tray configuration model: rack and well-plate
 * types, rack item types, the holders with their slots, and the processing entries.
 * SynchronizeFromModel clears and rebuilds these collections from Model, and HandleSaveModel
 * writes each slot's edits back. Other members answer lookups against the rebuilt data, such as
 * finding a Position by holder name, slot display index and one-based index, or finding the
 * consecutive index at which a slot starts. Derived view models fill and reorder processingEntries
 * and use the selection properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    /// <summary>
    /// Base of all Trays source ViewModel
    /// </summary>
    public abstract class TraySourceViewModelBase : SourceViewModelBase<Driver.Controls.TrayConfigurations.TrayConfiguration>
    {
        /// <summary>
        /// These collections are created once and only cleared and refilled, so bindings to the
        /// exposed IEnumerable properties stay attached.
        /// </summary>
        protected readonly ObservableCollection<TrayHolder> holders;
        protected readonly ObservableCollection<TrayType> rackTypes;
        protected readonly ObservableCollection<RackItemType> rackItemTypes;
        protected readonly ObservableCollection<ProcessingEntry> processingEntries = new ObservableCollection<ProcessingEntry>();

        /// <summary>
        /// Only the Selecting property reads or writes this flag, and it raises no change
        /// notification.
        /// </summary>
        private bool selecting;
        private Position selectedPosition;
        protected ProcessingEntry selectedEntry;
        protected TrayHolder selectedHolder;

        public TraySourceViewModelBase()
        {
            rackTypes = new ObservableCollection<TrayType>();
            rackItemTypes = new ObservableCollection<RackItemType>();
            holders = new ObservableCollection<TrayHolder>();
        }

        /// <summary>
        /// Gives row-major order and picks the first entry, which is the lowest row and then the
        /// lowest column in it. Entries at (row 2, col 1) and (row 1, col 5) give (row 1, col 5).
        /// Returns null for an empty sequence.
        /// </summary>
        protected ProcessingEntry GetStartPositionShortestX(IEnumerable<ProcessingEntry> sequence)
        {
            return
                sequence.OrderBy(p => p.Position.Row)
                    .ThenBy(p => p.Position.Column)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Gives column-major order. For the same two entries, (row 2, col 1) wins because column 1
        /// comes first. Returns null for an empty sequence.
        /// </summary>
        protected ProcessingEntry GetStartPositionShortestY(IEnumerable<ProcessingEntry> sequence)
        {
            return
                sequence.OrderBy(p => p.Position.Column)
                    .ThenBy(p => p.Position.Row)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Calls ApplyChanges on every slot of every holder, so edits made in the slots reach the
        /// configuration before it is saved.
        /// </summary>
        protected override void HandleSaveModel(object sender, System.EventArgs e)
        {
            foreach (TrayHolder holder in Holders)
            {
                foreach (var slot in holder.Slots)
                {
                    //update the configuration before returing
                    slot.ApplyChanges();
                }
            }
        }

        #region Public Properties

        public IEnumerable<TrayType> RackTypes
        {
            get { return rackTypes; }
        }

        public IEnumerable<RackItemType> RackItemTypes
        {
            get { return rackItemTypes; }
        }

        /// <summary>
        /// Rebuilds everything from Model and drops all earlier view-model state, including the
        /// processing entries and any selection held on them.
        /// </summary>
        protected override void SynchronizeFromModel()
        {
            holders.Clear();
            rackTypes.Clear();
            rackItemTypes.Clear();
            processingEntries.Clear();

            // TrayType.None goes in first, so it is always the first choice. GetSlotConfiguration
            // falls back to it when no loaded type matches.
            rackTypes.Add(TrayType.None);
            
            // Each rack type is tried as a rectangle first and then as a custom type. If neither
            // conversion succeeds, the object is skipped.
            foreach (var o in Model.GetRackTypes())
            {
                var modelObject = o.ToModelObject<RackTypeRectangle>();
                var modelObjectCustom = o.ToModelObject<RackTypeCustom>();

                if (modelObject != null)
                {
                    var rackType = new TrayType(modelObject);
                    rackTypes.Add(rackType);
                }

                else if (modelObjectCustom != null)
                {
                    var rackType = new TrayType(modelObjectCustom);
                    // All cavities are added before SetCavitiyColumnAndRow runs, so that call
                    // works on the complete cavity set.
                    foreach (RackCavity cavity in Model.GetRackCavityDescription(modelObjectCustom.Children))
                    {
                        rackType.AddCavity(cavity);
                    }

                    //setting the column and row
                    rackType.SetCavitiyColumnAndRow();
                    rackTypes.Add(rackType);
                }
            }

            // Well-plate types go into the same rackTypes list and use the same
            // rectangle-then-custom handling as rack types.
            foreach (var o in Model.GetWellplateTypes())
            {
                var modelObject = o.ToModelObject<WellPlateTypeRectangle>();
                var modelObjectCustom = o.ToModelObject<WellPlateTypeCustom>();

                if (modelObject != null)
                {
                    var rackType = new TrayType(modelObject);
                    rackTypes.Add(rackType);
                }

                else if (modelObjectCustom != null)
                {
                    var rackType = new TrayType(modelObjectCustom);
                    foreach (WellPlateCavity cavity in Model.GetWellplateCavityDescription(modelObjectCustom.Children))
                    {
                        rackType.AddCavity(cavity);
                    }

                    //setting the column and row
                    rackType.SetCavitiyColumnAndRow();
                    rackTypes.Add(rackType);
                }
            }

            // A liner match adds a LinerType and continues, so no item is added twice. Items that
            // are neither liners nor vials are left out.
            foreach (IRackItemType p in Model.GetRackItemTypes())
            {
                var liner = p.ToModelObject<PalPlusObjects.MachineObjects.LinerType>();
                if (liner != null)
                {
                    var item = new LinerType(liner);
                    rackItemTypes.Add(item);
                    continue;
                }

                var vialType = p.ToModelObject<PalPlusObjects.MachineObjects.VialType>();
                if (vialType != null)
                {
                    var item = new VialType(vialType);
                    rackItemTypes.Add(item);
                }
            }

            if (Model != null)
            {
                // Null containers are filtered out, and holders are sorted by Name. That order
                // sets the holder sums in GetStartingConcecutiveIndexOf.
                foreach (TrayContainer holderType in Model.GetTrayContainers().Where(o => o != null).OrderBy(o => o.Name))
                {
                    var holder = new TrayHolder(this, holderType);
                    holders.Add(holder);
                }
            }

            // Update runs in a second pass, after every holder is in the list.
            // GetStartingConcecutiveIndexOf sums the holders before the given slot, so it gives
            // final numbers only once the list is complete.
            foreach (TrayHolder holder in holders)
            {
                holder.Update();
            }

            // Selects the first holder, or null when there are none. The setter raises a
            // notification only when the value changes.
            SelectedHolder = holders.FirstOrDefault();
        }

        /// <summary>
        ///   Consider all preceeding slots in the stack when determining the index
        /// </summary>
        public int GetStartingConcecutiveIndexOf(TraySlot aTray)
        {
            // This gives a zero-based offset. With holder A (MaxCount 10) before holder B, and a
            // slot in B after one slot of MaxCount 5, the result is 10 + 5 = 15. The first slot of
            // the first holder gets 0.
            int result = 0;

            /*Add up slots in all preceeding holders*/
            foreach (TrayHolder holder in Holders)
            {
                // If aTray.Holder is not in Holders, the loop never breaks, and every holder's
                // MaxCount is added.
                if (holder == aTray.Holder)
                    break;
                result += holder.MaxCount;
            }

            /*Add up slots in current holder*/
            foreach (TraySlot slot in aTray.Holder.Slots)
            {
                if (slot == aTray)
                    break;
                result += slot.MaxCount;
            }

            return result;
        }

        /// <summary>
        /// Numbers entries 1, 2, 3 … in their current collection order. It must run again after
        /// entries are reordered, added or removed.
        /// </summary>
        protected void UpdateEntryIndices()
        {
            int entryIndex = 1; // Number the positions beginning with 1
            foreach (var processingEntry in processingEntries)
            {
                processingEntry.EntryIndex = entryIndex++;
            }
        }

        /// <summary>
        /// Stops at the first selected entry. An empty collection gives false.
        /// </summary>
        protected bool HasSelectedEntries
        {
            get
            {
                foreach (ProcessingEntry value in processingEntries)
                {
                    if (value.IsSelected)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Selecting
        {
            get { return selecting; }
            set
            {
                selecting = value;
                // Setting true clears IsSelected on every entry, so a new selection starts empty.
                // Setting false keeps the current selections.
                if (value)
                {
                    foreach (ProcessingEntry entry in ProcessingEntries)
                    {
                        entry.IsSelected = false;
                    }
                }
            }
        }

        public Position SelectedPosition
        {
            get { return selectedPosition; }
            // Raises a notification on every set, even for the same value. SelectedEntry and
            // SelectedHolder notify only when their value changes.
            set
            {
                selectedPosition = value;
                Notify("SelectedPosition");
            }
        }

        public IEnumerable<ProcessingEntry> ProcessingEntries
        {
            get { return processingEntries; }
        }

        public ProcessingEntry SelectedEntry
        {
            get { return selectedEntry; }
            set
            {
                if (selectedEntry != value)
                {
                    selectedEntry = value;
                    Notify("SelectedEntry");
                }
            }
        }

        public TrayHolder SelectedHolder
        {
            get { return selectedHolder; }
            set
            {
                if (selectedHolder != value)
                {
                    selectedHolder = value;
                    Notify("SelectedHolder");
                }
            }
        }

        /// <summary>
        /// Each step returns null on failure: no holder with that exact, case-sensitive name, no
        /// slot with that DisplayIndex, or an index below 1. Index 3 reads slot[2].
        /// </summary>
        public Position GetPosition(string objectName, int slotIndex, int index)
        {
            /*Get holder by name*/
            TrayHolder holder = Holders.FirstOrDefault(t => t.Name.Equals(objectName));
            if (holder == null)
                return null;

            /*Get slot by display index*/
            var slot = holder.TraysOfSlots.FirstOrDefault(s => s.DisplayIndex == slotIndex);
            if (slot == null)
                return null;

            /*Invalid index is invalid*/
            if (index < 1)
                return null;

            /*Indexing begins with one, code begins with zero*/
            return slot[index - 1];
        }

        public Position GetPosition(string vialLocation)
        {
            string objectName = null;
            int slotIndex = 0, index = 0;
            // The string is parsed by SamplePosition.ParseVialLocation. If parsing fails, the
            // result is null, the same as a failed lookup.
            if (Driver.Implementation.SamplePosition.ParseVialLocation(vialLocation, out objectName, out slotIndex, out index))
                return GetPosition(objectName, slotIndex, index);

            return null;
        }

        public IEnumerable<TrayHolder> Holders
        {
            get { return holders; }
        }

        /// <summary>
        /// Model returns object references, which are mapped to the instances loaded by
        /// SynchronizeFromModel by comparing MachineObjectReference.
        /// </summary>
        public void GetSlotConfiguration(MachineObjectReference slotReference, out TrayType trayType, out RackItemType rackItemType, out PalPlusApi.IMachineObjectData tray)
        {
            MachineObjectReference rackTypeObject, vialTypeObject;
            Model.GetSlotConfiguration(slotReference, out rackTypeObject, out vialTypeObject, out tray);
            // Candidates without a reference are skipped before Equals is called. If nothing
            // matches, the result is TrayType.None, not null.
            trayType = rackTypes.FirstOrDefault(candidate => candidate.MachineObjectReference != null
                && candidate.MachineObjectReference.Equals(rackTypeObject))
                ?? TrayType.None;
            // This lookup has no fallback, so rackItemType is null when no loaded item type
            // matches.
            rackItemType = rackItemTypes.FirstOrDefault(candidate => candidate.MachineObjectReference.Equals(vialTypeObject));
        }
        #endregion
    }
}
