/*
 * Models one cell of a tray for the tray view. It keeps the cell's fixed column, row and index
 * inside its Tray, plus UI state (selected, marked, vial state) and an optional list of history
 * entries, and raises change notifications through Notify. Its identity and labels come from the
 * owning tray and that tray's container: SlotIndex is the tray's slot index plus one, DisplayName
 * joins container name, slot and index, and Equals compares DisplayName. ToSamplePosition turns
 * the cell into the driver's sample position through the container's slot for this tray.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	public class Position : ViewModelBase
	{
		private readonly int column;
		private readonly int row;
		private readonly Tray tray;
		private readonly int index;
		private VialStates vialState;
		private bool isSelected;
		private bool marked;
		/// <summary>
		/// Stays null until the first AddHistory call, so History can return null and ClearHistory
		/// then does nothing.
		/// </summary>
		private IList<SamplePositionHistory> history;
		private SamplePositionHistory selectedHistoryEntry = null;
	
		public Position(Tray tray, int index, int column, int row)
		{
			this.index = index;
			this.tray = tray;
			this.column = column;
			this.row = row;
		}

		public ISamplePosition ToSamplePosition()
		{
			var holder = tray.Container;
			var trayslot = holder.GetSlot(tray.SlotIndex);
			// Passes the one-based SlotIndex, not tray.SlotIndex, together with the Index inside
			// the tray.
			return SamplePosition.From(holder.MachineObjectReference, trayslot.TrayMachineObject.GetReference(), SlotIndex, Index);
		}

		public bool IsMarked
		{
			get
			{
				return marked;
			}
			set
			{
				if (value != marked)
				{
					marked = value;
					Notify("IsMarked");
				}
			}
		}

		public IEnumerable<SamplePositionHistory> History
		{
			get
			{
				return history;
			}
		}

		internal void ClearHistory()
		{
			if (history == null)
			{
				return;
			}

			history.Clear();
			Notify("History");
		}

		public SamplePositionHistory SelectedHistoryEntry
		{
			get
			{
				// With no explicit choice, the newest entry (the last one added) is reported;
				// setting null brings back this fallback.
				if ((selectedHistoryEntry == null) && (history != null))
				{
					return history.LastOrDefault();
				}

				return selectedHistoryEntry;
			}
			set
			{
				selectedHistoryEntry = value;
				Notify("SelectedHistoryEntry");
			}
		}

		internal void AddHistory(SamplePositionHistory historyEntry)
		{
			if (history == null)
			{
				// The collection is created lazily, and History is notified here because bindings
				// would otherwise still hold the earlier null.
				history = new ObservableCollection<SamplePositionHistory>();
				Notify("History");
			}

			history.Add(historyEntry);
			// Goes through the property so the new entry becomes the selection and
			// SelectedHistoryEntry is notified.
			SelectedHistoryEntry = historyEntry;
		}

		public VialStates VialState
		{
			get
			{
				return vialState;
			}
			set
			{
				if (vialState != value)
				{
					vialState = value;
					Notify("VialState");
				}
			}
		}

		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				if (isSelected != value)
				{
					isSelected = value;
					Notify("IsSelected");
				}
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
		}

		public int ConcecutiveIndex
		{
			get
			{
				// The tray-local Index is offset by where this tray's slot starts in the numbering
				// kept by the tray source view model.
				var slotbase = tray.Container.TraySourceViewModel.GetStartingConcecutiveIndexOf(tray.Slot);
				return slotbase + Index;
			}
		}

		public int Column
		{
			get
			{
				return column;
			}
		}

		public int Row
		{
			get
			{
				return row;
			}
		}

		public string ContainerName
		{
			get
			{
				return tray.Container.Name;
			}
		}

		public string DisplayName
		{
			get
			{
				// For example, container "Rack A" with tray slot index 0 and Index 5 gives "Rack
				// A:Slot1:5".
				var sb = new StringBuilder();
				sb.Append(ContainerName);
				sb.Append(":Slot");
				sb.Append(SlotIndex);
				sb.Append(':');
				sb.Append(Index);

				return sb.ToString();
			}
		}

		public int SlotIndex
		{
			get
			{
				return (tray.SlotIndex) + 1;
			}
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append("[");
			sb.Append("Position: ");
			sb.Append("column=");
			sb.Append(Column);
			sb.Append(", row=");
			sb.Append(Row);
			sb.Append("]");

			return sb.ToString();
		}

		public override bool Equals(object obj)
		{
			var p = obj as Position;
			if (p == null)
			{
				return false;
			}

			// Two instances for the same container, slot and index compare equal, because only
			// their labels are compared.
			return p.DisplayName.Equals(DisplayName);
		}

		public override int GetHashCode()
		{
			return ContainerName.GetHashCode() ^ SlotIndex ^ Index;
		}
	}
}
