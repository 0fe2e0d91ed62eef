/*
 * Holds the editable configuration of one holder slot: the tray type placed there and the vial or
 * liner type that goes into it. The constructor loads the current choice from the tray source view
 * model and wraps its shared RackTypes and RackItemTypes lists in views. The holder calls Update
 * after each layout change, and Update installs filters so the views offer only tray types that
 * fit from this slot on and item types whose diameter suits the tray type. Changing either type
 * marks the slot modified, and only then does ApplyChanges write the pair to the configuration
 * model.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.ComponentModel;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using System.Windows;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	public class TraySlot : ViewModelBase
	{
		private readonly CollectionViewSource rackTypeViewSource;
		private readonly CollectionViewSource rackItemTypeViewSource;
		private readonly ICollectionView matchingTrayTypes;
		private readonly ICollectionView matchingRackItemTypes;
		private readonly int index;
		private readonly TrayHolder holder;
		private readonly MachineObjectReference slotReference;
		private readonly IMachineObjectData trayMachineObject;
		private RackItemType vialType;
		private TrayType trayType;
		private bool modified;
		private bool canSelectTrayType;


		public TraySlot(TrayHolder holder, MachineObjectReference slotReference, int index)
		{
			if (holder == null)
			{
				throw new ArgumentNullException("holder");
			}
			if (slotReference == null)
			{
				throw new ArgumentNullException("slotReference");
			}
			this.index = index;
			this.holder = holder;
			this.slotReference = slotReference;

			// Fills trayType, vialType and trayMachineObject directly, so the property setters and
			// their side effects do not run at construction.
			holder.TraySourceViewModel.GetSlotConfiguration(slotReference, out trayType, out vialType, out trayMachineObject);

			rackTypeViewSource = new CollectionViewSource() { Source = holder.TraySourceViewModel.RackTypes };
			matchingTrayTypes = rackTypeViewSource.View;

			rackItemTypeViewSource = new CollectionViewSource() { Source = holder.TraySourceViewModel.RackItemTypes };
			matchingRackItemTypes = rackItemTypeViewSource.View;
		}

		public MachineObjectReference MachineObjectReference
		{
			get
			{
				return slotReference;
			}
		}

		public IMachineObjectData TrayMachineObject
		{
			get
			{
				return trayMachineObject;
			}
		}

		public TrayConfiguration Model
		{
			get
			{
				return holder.Model;
			}
		}

		internal void Update()
		{
			// update views...
			matchingTrayTypes.Filter = o =>
			{
				return CheckTrayType(o as TrayType);
			};

			matchingRackItemTypes.Filter = o =>
			{
				return CheckRackItemType(o as RackItemType);
			};
		}

		private bool CheckRackItemType(RackItemType rackItemTypeCandidate)
		{
			if ((rackItemTypeCandidate == null) ||
				(trayType == null) || Object.ReferenceEquals(trayType, TrayType.None) ||
				(trayType.TrayKind == TrayKind.Tube))
			{
				return false;
			}

			// A vial diameter of 11.6 accepts an item of 11.601 (difference 0.001) but not one of
			// 11.603.
			return Math.Abs(trayType.VialDiameter - rackItemTypeCandidate.Diameter) < 0.002;
		}

		public bool CanSelectTrayType
		{
			get
			{
				return canSelectTrayType;
			}
			set
			{
				canSelectTrayType = value;
				OnPropertyChanged("CanSelectTrayType");
			}
		}

		public bool CanSelectVialType
		{
			get
			{
				return TrayType != null && ( (TrayType.TrayKind == TrayKind.Liner) || (TrayType.TrayKind == TrayKind.HPLCPlate));
			}
		}

		private bool CheckTrayType(TrayType trayTypeCandidate)
		{
			if ((trayTypeCandidate == null) || (Object.ReferenceEquals(trayTypeCandidate, TrayType.None)))
			{
				return true;
			}

			// The span must fit in the slots from this one to the end, and no earlier tray may
			// already cover this slot; with 4 slots, index 2 allows spans up to 2.
			var spaceAvailable = trayTypeCandidate.SlotSpan <= (holder.SlotCount - Index) && !holder.IsInUse(index);
			return spaceAvailable;
		}

		public TrayHolder Holder
		{
			get
			{
				return holder;
			}
		}

		public ICollectionView MatchingTrayTypes
		{
			get
			{
				return matchingTrayTypes;
			}
		}

		public ICollectionView MatchingRackItemTypes
		{
			get
			{
				return matchingRackItemTypes;
			}
		}


		public int Index
		{
			get
			{
				return index;
			}
		}

		public Tray Tray
		{
			get
			{
				return Holder.GetTray(index);
			}
		}


		public TrayType TrayType
		{
			get
			{
				return trayType;
			}
			set
			{
				if (!Object.ReferenceEquals(trayType, value))
				{
					// check validity... vial and racktype should match
					var oldVialType = VialType;

					trayType = value;
					// The holder rebuilds its racks now, which may reset the tray type of slots
					// that no longer fit.
					holder.Update();
					Notify("TrayType");

					// check the validity of the current item type... adjust if needed...
					Notify("CanSelectVialType");

					RackItemType vialType = null;
					// Only liner and HPLC plate trays take an item type; for any other kind, or no
					// tray type, the slot ends with no vial type.
					if (CanSelectVialType)
					{
						// check correctness
						vialType = oldVialType;
						if (!CheckRackItemType(vialType))
						{
							// Falls back to the first item type in the shared list whose diameter
							// matches, and stays null when none does.
							foreach (var type in Holder.TraySourceViewModel.RackItemTypes)
							{
								if (CheckRackItemType(type))
								{
									vialType = type;
									break;
								}
							}
						}
					}

					VialType = vialType;

					modified = true;
				}
			}
		}
		
		public RackItemType VialType
		{
			get
			{
				return vialType;
			}
			set
			{
				if (!Object.ReferenceEquals(vialType,value))
				{
					vialType = value;
					var tray = Tray;
					if (tray != null)
					{
						// The tray found at this slot's index may belong to another slot, which
						// then gets the same value before the rack is refreshed.
						var slot = tray.Container.GetSlot(tray);
						if (!Object.ReferenceEquals(slot, this))
						{
							slot.VialType = value;
						}

						tray.Update();
					}

					modified = true;
					Notify("VialType");
				}
			}
		}

		public int MaxCount
		{
			get
			{
				if (TrayType == null)
				{
					return 0;
				}

				// For example, a tray type of 6 columns by 9 rows gives 54 positions.
				return TrayType.Columns * TrayType.Rows;
			}
		}

		public void ApplyChanges()
		{
			if (modified)
			{
				// A missing tray or item type is written as a null reference.
				MachineObjectReference rackType = (TrayType != null) ? TrayType.MachineObjectReference : null;
				MachineObjectReference rackItemType = (VialType != null) ? VialType.MachineObjectReference : null;

				Model.SetSlotConfiguration(MachineObjectReference, rackType, rackItemType);

				modified = false;
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[TraySlot: index=");
			sb.Append(index);
			sb.Append(']');

			return sb.ToString();
		}
	}
}
