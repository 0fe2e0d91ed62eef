using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    /// <summary>
    /// TrayContainer is the holder for the trays, that are available to be used by 
    /// the block heaters. Each tray container has a number of slots ("places") where
    /// a single tray can be placed.
    /// </summary>
    internal class TrayContainer
    {
		/// <summary>
		/// Container data whose children are the slot references.
		/// </summary>
		private readonly IMachineObjectData containerObject;

		/// <summary>
		/// Capabilities by which the tray system finds tray containers, tray types and rack item types.
		/// </summary>
		internal const string CapabilityTrayContainer = MachineObjects.Capabilities.TrayContainer;
		internal const string CapabilityITrayType = MachineObjects.Capabilities.ITrayType;
		internal const string CapabilityIRackItemType = MachineObjects.Capabilities.IRackItemType;

        private readonly TraySystem traySystem;

        /// <summary>
        /// Ordered by the container's children; position in this list gives the 1-based slot index.
        /// </summary>
        private readonly List<TraySlot> traySlots = new List<TraySlot>();

        /// <summary>
        /// Creates the tray container for the given tray system and container object.
        /// </summary>
		private TrayContainer(TraySystem traySystem, IMachineObjectData containerObject)
        {
            if (containerObject == null)
                throw new ArgumentNullException("containerObject");
            if (traySystem == null)
                throw new ArgumentNullException("traySystem");

            this.containerObject = containerObject;
            this.traySystem = traySystem;
        }

		public MachineObjectReference ContainerReference => containerObject.GetReference();

		public IMachineObjectData ContainerObject => containerObject;

        public TraySystem TraySystem => traySystem;

        public bool HasTray => traySlots.Any(slot => slot.HasTray);

		/// <summary>
		/// Creates a tray container for the given reference and by querying the statics of that object.
		/// </summary>
		/// <param name="dataService">The machine data interface to underlying palcom objects.</param>
		/// <param name="traySystem">The tray system, this TrayContainer instance belongs to.</param>
		/// <param name="containerDataObject">The machine object data from which to read properties of this TrayContainer.</param>
		/// <param name="loadSlotData">Indicates if this tray container should be created with slot data already loaded.</param>
		/// <returns>Returns the created TrayContainer instance.</returns>
		internal static TrayContainer Create(IMachineDataService dataService, TraySystem traySystem, IMachineObjectData containerDataObject, bool loadSlotData)
        {
            if (dataService == null)
                throw new ArgumentNullException("dataService");
            if (containerDataObject == null)
                throw new ArgumentNullException("containerDataObject");

            // The constructor rejects a null tray system, so Create does as well.
            var container = new TrayContainer(traySystem, containerDataObject);

            container.Reload(dataService, loadSlotData);
            return container;
        }

        /// <summary>
        /// Reloads all slots for the tray container and sets the slots' container references
        /// to this instance.
        /// </summary>
		/// <param name="dataService">The machine data interface to underlying palcom objects.</param>
		/// <param name="loadSlotData">Indicates if the slots of this tray container should be recreated with loaded slot data.</param>
        public void Reload(IMachineDataService dataService, bool loadSlotData)
        {
            if (dataService == null)
                throw new ArgumentNullException("dataService");

            // Slots are rebuilt as new objects, so TraySlot instances obtained earlier are no
            // longer part of this container.
            traySlots.Clear();
            int index = 1;
            foreach (var slotRef in containerObject.Children)
            {
                var slot = new TraySlot(this, slotRef);
                traySlots.Add(slot);

                // Slots are numbered 1, 2, 3 in child order, matching GetSlot(int).
                slot.Index = index;
                
                if (loadSlotData)
                {
                    slot.Reload(dataService);
                }

                index++;
            }
        }
        /// <summary>
        /// Returns all trayslots, that are in the container
        /// </summary>
        public IEnumerable<TraySlot> Slots => traySlots;

        /// <summary>
        /// Counts the current children, which can differ from the loaded slots until Reload runs
        /// again.
        /// </summary>
        public int SlotCount => containerObject.Children.Count();

		/// <summary>
		/// Returns the tray slot at the given 1-based index or null if the index is out of range.
		/// </summary>
		/// <param name="index">The slot index that should be retrieved.</param>
		public TraySlot GetSlot(int index)
        {
            // Converts to a 0-based index, so 1 maps to the first slot and 0 or negative values
            // return null.
            index--; // 1 based indexing
            if (index < 0 || index >= traySlots.Count)
                return null;
            return traySlots[index];
        }
        
        /// <summary>
        /// Gets the <see cref="TraySlot"/> instance for the given slot reference.
        /// </summary>
        /// <param name="slotReference">The reference for which to retrieve the slot.</param>
        /// <returns>The slot instance or null if no instance is stored for the slot.</returns>
        public TraySlot GetSlot(MachineObjectReference slotReference)
        {
            // Returns null when no loaded slot matches the reference.
            return traySlots.Find(candidate => candidate.SlotReference.Equals(slotReference));
        }

		/// <summary>
		/// Returns all trayslots that have trays, that are in the container
		/// </summary>
		public IEnumerable<TraySlot> GetSlotsWithTray()
        {
            return Slots.Where(slot => slot.HasTray);
        }

		/// <summary>
		/// Returns all trayslot that have no tray, that are in the container
		/// </summary>
		public IEnumerable<TraySlot> GetSlotsWithoutTray()
        {
            return Slots.Where(slot => !slot.HasTray);
        }
    }
}
