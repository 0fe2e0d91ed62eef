/*
 * Abstract view model for a tray that sits in a slot of a TrayHolder. The tray type is looked up
 * through the holder on every access. Update rebuilds the observable position list from that type:
 * custom kinds copy cavities in row-then-column order, and rectangular kinds generate a grid
 * numbered by indexing orientation. GetPosition maps a column and row back to an entry, by search
 * or by index arithmetic, so the two must stay in step.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   using System;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Text;

   using Telbezo.Palplus.Base;
   using Telbezo.Palplus.Controls.Base;
   using Telbezo.Palplus.PalPlusObjects.MachineObjects;
   using Telbezo.Palplus.PalPlusObjects.Spezialized;

   /// <summary>
   /// Provides UI view model for a tray with a legacy index (DeviceAssemblyData.Id)
   /// </summary>
   public abstract class Tray : ViewModelBase
   {
      /// <summary>
      /// Object-Referenz auf einkapselndes Objekt (TrayHolder)
      /// </summary>
      private readonly TrayHolder container;

      /// <summary>
      /// Task-Index des Traegers (entspricht im Prinzip der Trayslot)
      /// </summary>
      private readonly int slotIndex;

      /// <summary>
      /// Konstruiert ein neues Element des Typs Tray, welches auf einer Traykollektion basiert.
      /// </summary>
      /// <param name="container">Referenz auf einkapselndes Objekt (TrayHolder)</param>
      /// <param name="slotIndex">Task-Index des Trayslots</param>
      protected Tray(TrayHolder container, int slotIndex)
      {
         this.container = container;
         this.slotIndex = slotIndex;
         // Update runs inside the base constructor, before any derived constructor body, and
         // already asks the container for this object's slot.
         this.Update();
      }

      private readonly ObservableCollection<Position> positions = new ObservableCollection<Position>();

      /// <summary>
      /// Takes a 0-based list index, not the 1-based Position.Index. An index outside the list
      /// throws from the collection.
      /// </summary>
      protected internal Position this[int index]
      {
          get
          {
              return this.positions[index];
          }
      }

      protected void ClearPositions()
      {
         this.positions.Clear();
      }

      protected void AddPosition(Position position)
      {
          this.positions.Add(position);
      }

      protected void RemovePosition(Position position)
      {
         this.positions.Remove(position);
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      public Position GetPosition(int column, int row)
      {
         // Empty covers both a missing slot type and TrayType.None, and returns null instead of a
         // position.
         if (this.IsEmpty)
         {
            return null;
         }

         if (this.TrayType.TrayKind == TrayKind.RackCustom || this.TrayType.TrayKind == TrayKind.WellPlateCustom)
         {
            // Custom layouts are searched by their stored column and row, and no match gives null.
            return
               this.positions.FirstOrDefault(
                  p => p.Column == column && p.Row == row);
         }

         int index;

         // Indexing Orientation
         if (this.TrayType.IndexingOrientation == TrayType.IndexingOrientationRowsX)
         {
            // Mirrors the row-major order that UpdateInternal builds. With 12 columns, column 3
            // row 2 gives list index 27, whose position has Index 28.
            index = column + (row * this.TrayType.Columns);
            return this[index];
         }

         // Any other orientation is column-major. With 8 rows, column 2 row 5 gives 5 + 2 * 8 =
         // 21, which holds Index 22.
         index = row + (column * this.TrayType.Rows);
         return this[index];
      }

      public abstract TrayKind TrayKind { get; }

      public IEnumerable<Position> Positions
      {
         get { return this.positions; }
      }

      internal void Update()
      {
         this.UpdateInternal();
      }

      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      protected virtual void UpdateInternal()
      {
         // The list is cleared first, so a missing type leaves no positions. That early return
         // also skips the Label notice.
         this.ClearPositions();

         if (this.TrayType == null)
         {
            return;
         }

         var trayType = this.TrayType;

         if (trayType.TrayKind == TrayKind.RackCustom || trayType.TrayKind == TrayKind.WellPlateCustom)
         {
            // Cavity Row and Column stay 0 unless TrayType.SetCavitiyColumnAndRow has assigned
            // them. Each position keeps the cavity's own index.
            foreach (var cavity in trayType.Cavities.OrderBy(p => p.Row).ThenBy(p => p.Column))
            {
               this.AddPosition(new Position(this, cavity.Index, cavity.Column, cavity.Row));
            }

            // Indexing Orientation
         }
         else if (this.TrayType.IndexingOrientation == TrayType.IndexingOrientationRowsX)
         {
            for (var r = 0; r < this.TrayType.Rows; r++)
            {
               for (var c = 0; c < this.TrayType.Columns; c++)
               {
                  // Index is 1-based, since it is based on the WP/TR datamodel point of view.
                  var index = 1 + c + (r * this.TrayType.Columns);
                  this.AddPosition(new Position(this, index, c, r));
               }
            }
         }
         else
         {
            // Indexing Orientation
            for (var r = 0; r < this.TrayType.Columns; r++)
            {
               // The outer variable walks columns and the inner one walks rows, so Position
               // receives (r, c) as column and row. TrayType.None, with orientation 0 and no rows,
               // lands here and adds nothing.
               for (var c = 0; c < this.TrayType.Rows; c++)
               {
                  var index = 1 + c + (r * this.TrayType.Rows);
                  this.AddPosition(new Position(this, index, r, c));
               }
            }
         }

         this.Notify("Label");
      }

      public TrayType TrayType
      {
         get
         {
            // Each read asks the container again, so the type follows the slot's current contents.
            var slot = this.Slot;
            if (slot == null)
            {
               return null;
            }

            return slot.TrayType;
         }
      }

      /// <summary>
      /// Liefert den Traegerslot
      /// </summary>
      public TraySlot Slot
      {
         get
         {
            if (container == null)
            {
               return null;
            }

            return this.container.GetSlot(this);
         }
      }

      /// <summary>
      /// Index des Traegerslots. Kann auch negativ fuer einen virtuellen
      /// Traeger sein.
      /// </summary>
      public int SlotIndex
      {
         get { return slotIndex; }
      }

      /// <summary>
      /// Traegerslotnummer, solange es sich nicht um einen virtuellen 
      /// Traeger handelt.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      public int DisplayIndex
      {
         get
         {
            var index = this.SlotIndex;
            // Non-negative slot indexes become 1-based, so 0 shows as 1. Negative ones pass
            // through unchanged, so -2 stays -2.
            return index < 0 ? index : index + 1;
         }
      }

      public TrayHolder Container
      {
         get { return container; }
      }

      public bool IsEmpty
      {
         get { return this.TrayType == null || this.TrayType == TrayType.None; }
      }

      public bool IsNotEmpty
      {
         get { return !this.IsEmpty; }
      }

      public string Label
      {
         get
         {
            // Only TrayType.None gives "(no tray)". A null type still builds the two-line text
            // with an empty first line.
            if (this.TrayType != TrayType.None)
            {
               var builder = new StringBuilder();
               builder.AppendLine(this.TrayType != null ? this.TrayType.Name : string.Empty);
               builder.Append(this.Slot != null && this.Slot.VialType != null ? this.Slot.VialType.Name : string.Empty);
               return builder.ToString();
            }

            return "(no tray)";
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      public override string ToString()
      {
         var builder = new StringBuilder();
         builder.Append("[Tray: slot=");
         // Slot index 2 prints as [Tray: slot=3].
         builder.Append(this.DisplayIndex);
         builder.Append(']');
         return builder.ToString();
      }
   }
}
