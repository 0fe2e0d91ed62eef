/*
 * Adds injection-order handling to the tray source. It offers five selection modes, each pairing a
 * resource label and an icon with a sort function, and the in-sequence mode is selected at start.
 * UpdateProcessingList turns every selected position into a new processing entry, holder by holder
 * in name order, orders each holder's entries with the selected mode, and appends them to
 * processingEntries before renumbering. Each sorter orders by tray slot first, so the mode only
 * decides the order within one tray.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
	public class TraySourceViewModel : TraySourceViewModelBase
	{
		protected readonly ObservableCollection<PositionSelectionMode> selectionModes = new ObservableCollection<PositionSelectionMode>();

		public TraySourceViewModel()
		{
			ResourceDictionary iconresources = new ResourceDictionary();
			// Component URI of the resource dictionary in the PalPlusControls assembly from which
			// the mode icons are read by key below.
			iconresources.Source = new Uri("/" + "PalPlusControls" + ";component/" + @"TrayControls/WPF/TrayResources.xaml", UriKind.RelativeOrAbsolute);

			selectionModes.Add(new PositionSelectionMode(
				ControlsResources.Tray_SelectionMode_InSequence,
				(Visual)iconresources["InjectionOrderSequence"],
				SortByIndex) { IsSelected = true });

			selectionModes.Add(new PositionSelectionMode(
				ControlsResources.Tray_SelectionMode_ByColumn,
				(Visual)iconresources["InjectionOrderColumns"],
				SortByColumn));

			selectionModes.Add(new PositionSelectionMode(
				ControlsResources.Tray_SelectionMode_ByRow,
				(Visual)iconresources["InjectionOrderRows"],
				SortByRow));

			selectionModes.Add(new PositionSelectionMode(
				ControlsResources.Tray_SelectionMode_ShortestX,
				(Visual)iconresources["InjectionOrderShortestX"],
				SortByShortestX));

			selectionModes.Add(new PositionSelectionMode(
				ControlsResources.Tray_SelectionMode_ShortestY,
				(Visual)iconresources["InjectionOrderShortestY"],
				SortByShortestY));
		}

		private IEnumerable<ProcessingEntry> SortByIndex(IEnumerable<ProcessingEntry> input)
		{
			return input.OrderBy(p => p.Tray.SlotIndex).ThenBy(p => p.Index);
		}

		private IEnumerable<ProcessingEntry> SortByColumn(IEnumerable<ProcessingEntry> input)
		{
			return input.OrderBy(p => p.Tray.SlotIndex).ThenBy(p => p.Position.Column).ThenBy(p => p.Position.Row);
		}

		private IEnumerable<ProcessingEntry> SortByRow(IEnumerable<ProcessingEntry> input)
		{
			return input.OrderBy(p => p.Tray.SlotIndex).ThenBy(p => p.Position.Row).ThenBy(p => p.Position.Column);
		}

		private IEnumerable<ProcessingEntry> SortByShortestX(IEnumerable<ProcessingEntry> input)
		{
			var list = input.ToList();
			var start = GetStartPositionShortestX(list);

			// Serpentine order from the start entry: the start's row is walked in rising column
			// order, and each later row adds the rest of the start row, the whole rows in between,
			// and its own column, reversed on odd row offsets. With 4 columns and the start at row
			// 0 column 1, an entry at row 1 column 0 scores 2 + 3 + 0 = 5.
			Func<ProcessingEntry, int> orderCompare	= (p) =>
			{
				int position = 0;
				var rowCount = p.Position.Row - start.Position.Row;
				if (rowCount	== 0)	// same row?
				{
					position = p.Position.Column - start.Position.Column;
				}
				else
				{
					// first to end of current row
					position = p.Tray.TrayType.Columns - 1 - start.Position.Column;

					// add all positions of active column
					position += (rowCount % 2 == 0) ? p.Position.Column : (p.Tray.TrayType.Columns - 1 - p.Position.Column);

					// add all rows before current and after first...
					position += (rowCount - 1) * p.Tray.TrayType.Columns;
				}

				return position;
			};

			return list.OrderBy(p => p.Tray.SlotIndex).ThenBy(orderCompare);
		}

		private IEnumerable<ProcessingEntry> SortByShortestY(IEnumerable<ProcessingEntry> input)
		{
			var list	= input.ToList();
			var start = GetStartPositionShortestY(list);

			// Same walk as SortByShortestX with rows and columns swapped, so the start's column
			// comes first and later columns alternate their row direction.
			Func<ProcessingEntry, int> orderCompare	= (p) =>
			{
				int position = 0;
				var colCount = p.Position.Column - start.Position.Column;
				if (colCount	== 0)	// same column?
				{
					position = p.Position.Row - start.Position.Row;
				}
				else
				{
					position = p.Tray.TrayType.Rows - 1 - start.Position.Row;
					position += (colCount % 2 == 0) ? p.Position.Row : (p.Tray.TrayType.Rows - 1 - p.Position.Row);
					position += (colCount - 1) * p.Tray.TrayType.Rows;
				}

				return position;
			};

			return list.OrderBy(p => p.Tray.SlotIndex).ThenBy(orderCompare);
		}

		public IEnumerable<PositionSelectionMode> SelectionModes
		{
			get
			{
				return selectionModes;
			}
		}

		public PositionSelectionMode SelectedSelectionMode
		{
			get
			{
				return SelectionModes.FirstOrDefault(p => p.IsSelected);
			}
		}

		internal void UpdateProcessingList()
		{
			if (Holders.Any() == false)
			{
				return;
			}

			foreach (var entry in ProcessingEntries)
			{
				// Earlier entries are only deselected here, not removed; the new entries are added
				// after them.
				entry.IsSelected = false;
			}

			var entriesOfTray = new List<ProcessingEntry>();

			foreach (var holder in Holders.OrderBy(p => p.Name))
			{
				// This list is reused for each holder, so each sorted result must be read by the
				// loop below before the next Clear, since some sorters here order it lazily.
				entriesOfTray.Clear();

				foreach (var tray in holder.TraysOfSlots)
				{
					foreach (var position in tray.Positions)
					{
						if (position.IsSelected)
						{
							var entry = new ProcessingEntry(tray, position);
							entriesOfTray.Add(entry);

							entry.IsSelected = true;
						}

						// not selected at all...
						position.IsSelected = false;
					}
				}

				// process values for specific tray based on their position in image
				var sortedEntries = SelectedSelectionMode.OrderEntries(entriesOfTray);
				foreach (var entry in sortedEntries)
				{
					processingEntries.Add(entry);
				}
			}

			UpdateEntryIndices();
		}
	}
}
