/*
 * Presents one tray container as a set of slots, each of which can carry a tray type that spans
 * one or more slots. The constructor builds one TraySlot per child reference of the container, in
 * order, and fills the tray list with nulls. Update later rebuilds that list with one Rack per
 * slot whose span still fits, and resets the tray type of slots that overflow. Slots call back
 * through GetSlot, GetTray and IsInUse to filter the tray types they may offer, and the tray
 * source view model supplies the shared configuration model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using TrayContainer = Telbezo.Palplus.PalPlusObjects.MachineObjects.TrayContainer;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	public class TrayHolder : ViewModelBase
	{
		private readonly TraySourceViewModelBase traySourceViewModel;
		private readonly ObservableCollection<TraySlot> slots = new ObservableCollection<TraySlot>();
		private readonly ObservableCollection<Tray> trays = new ObservableCollection<Tray>();
		private readonly int slotCount;
		private bool updating = false;
		private readonly TrayContainer modelObject;
		private BitmapSource icon;
		/// <summary>
		/// Divided by the slot count in the constructor, so SlotCount * slotSize adds back about
		/// 0.2571 when there is at least one slot.
		/// </summary>
		private double slotSize = 0.2571;

		public TrayHolder(TraySourceViewModelBase traySourceViewModel, TrayContainer modelObject)
		{
			if (traySourceViewModel == null)
			{
				throw new ArgumentNullException("traySourceViewModel");
			}

			if (modelObject == null)
			{
				throw new ArgumentNullException("modelObject");
			}

			this.traySourceViewModel = traySourceViewModel;
			this.modelObject = modelObject;
			slotCount = modelObject.Children.Count();

			// create one slot for each slot reference...
			int index = 0;
			foreach (var slotReference in modelObject.Children)
			{
				slots.Add(new TraySlot(this, slotReference, index));
				// These placeholders keep trays as long as slots until the first Update.
				trays.Add(null);
				++index;
			}

			slotSize = 0.2571 / SlotCount;
		}

		public MachineObjectReference MachineObjectReference
		{
			get
			{
				return modelObject.GetReference();
			}
		}

		public BitmapSource Icon
		{
			get
			{
				if (icon == null)
				{
					StringBuilder sb = new StringBuilder("Icon");
					sb.Append(modelObject.MachineObjectDescription.Name);

					// Drops the last 11 characters of "Icon" plus the description name to form the
					// resource key; the bitmap found is then cached in icon.
					var iconKey = sb.ToString(0, sb.Length - 11);
					icon = ResourcesWpfMapper.TerminalImages.GetBitmapSource(iconKey);
				}

				return icon;
			}
		}

		internal TrayConfiguration Model
		{
			get
			{
				return traySourceViewModel.Model;
			}
		}

		internal TraySourceViewModelBase TraySourceViewModel
		{
			get
			{
				return traySourceViewModel;
			}
		}

		public double LengthX
		{
			get
			{
				return 140.00 / 1000.0;
			}
		}

		public double LengthY
		{
			get
			{
				// Because slotSize comes from the slot count, this is about 0.0291 + 0.2571 =
				// 0.2862 for any non-zero count.
				return 0.0291 + (SlotCount * slotSize);
			}
		}

		internal void Update()
		{
			// Setting slot.TrayType below calls back into Update, so this flag stops the nested
			// call from clearing trays in the middle of the loop.
			if (updating)
			{
				return;
			}

			try
			{
				updating = true;
				trays.Clear();

				// prepare...
				int currentSlotIndex = 0;
				foreach (var slot in Slots.OrderBy(slot => slot.Index))
				{
						if (slot.TrayType == null ||  Object.ReferenceEquals(slot.TrayType, TrayType.None))
						{ 
							++currentSlotIndex;
						}
						else
						{
							// currentSlotIndex counts the slots used up to and including this one;
							// with three slots where slot 0 spans 3, it reaches 3, 4 and 5, so
							// only slot 0 gets a rack and slots 1 and 2 are reset.
							currentSlotIndex += slot.TrayType.SlotSpan;
						}

						// check that is slot is valid...
						if (currentSlotIndex <= SlotCount)
						{
							var tray = new Rack(this, slot.Index);
							// The running total only grows, so all fitting slots come first and
							// each rack's list position equals its slot index, which GetTray
							// relies on.
							trays.Add(tray);
						}
						else
						{
							// reset slot... tray type and vial type
							slot.TrayType = TrayType.None;
						}

						slot.Update();
				}

			}
			finally
			{
				updating = false;
			}
		}

		public int MaxCount
		{
			get
			{
				int count = 0;

				foreach (var slot in Slots.OrderBy(slot => slot.Index))
				{
					count += slot.MaxCount;
				}

				return count;
			}
		}

		public TraySlot GetSlot(Tray tray)
		{
			if (tray == null)
			{
				return null;
			}

			return slots.FirstOrDefault(slot => slot.Index == tray.SlotIndex);
		}

		public TraySlot GetSlot(int index)
		{
			return slots.FirstOrDefault(slot => slot.Index == index);
		}

		public Tray GetTray(int slotIndex)
		{
			if ((slotIndex < 0) || (slotIndex >= trays.Count))
			{
				return null;
			}

			return trays[slotIndex];
		}

		public IEnumerable<TraySlot> Slots
		{
			get
			{
				return slots;
			}
		}

		public IEnumerable<Tray> TraysOfSlots
		{
			get
			{
				return trays;
			}
		}

		public string Name
		{
			get
			{
				return modelObject.Name;
			}
		}

		public int SlotCount
		{
			get
			{
				return slotCount;
			}
		}

		public bool IsInUse(int index)
		{
			int count = 0;
			for (int i = 0; i < index; ++i)
			{
				var slotTrayType = GetSlot(i).TrayType;
				count += (slotTrayType != null && !Object.ReferenceEquals(slotTrayType, TrayType.None)) ? slotTrayType.SlotSpan : 1;
			}

			// Sums the spans of all slots before index and counts one for each empty slot; if slot
			// 0 holds a type spanning 2, index 1 gets 2 > 1 and is in use.
			return count > index;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[TrayHolder: ");
			sb.Append(modelObject.Name);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
