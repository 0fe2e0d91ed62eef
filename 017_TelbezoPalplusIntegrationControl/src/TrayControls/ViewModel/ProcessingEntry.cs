/*
 * Wraps one Position of a Tray as a selectable, numbered entry for binding. Both references are
 * required and fixed at construction. Index reads through to the position, while EntryIndex is a
 * separate number set from outside. Setting IsSelected raises its change notice and then copies
 * the value onto the position's IsMarked flag.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   using System;

   using Telbezo.Palplus.Controls.Base;

   /// <summary>
   /// Represents a cavity in a coordinate system (column and row) and index number
   /// </summary>
   public class ProcessingEntry : ViewModelBase
   {
      private readonly Tray tray;

      private readonly Position position;

      public ProcessingEntry(Tray tray, Position position)
      {
         // A null tray or position is rejected here, so Tray, Position and Index never return
         // null.
         if (tray == null)
         {
            throw new ArgumentNullException("tray");
         }

         if (position == null)
         {
            throw new ArgumentNullException("position");
         }

         this.tray = tray;
         this.position = position;
      }

      private int entryIndex;

      /// <summary>
      /// Number of count
      /// </summary>
      public int EntryIndex
      {
         get
         {
            return entryIndex;
         }

         set
         {
            if (entryIndex != value)
            {
               entryIndex = value;
               this.Notify("EntryIndex");
            }
         }
      }

      public Tray Tray
      {
         get { return tray; }
      }

      public Position Position
      {
         get { return position; }
      }

      public int Index
      {
         get { return position.Index; }
      }

      private bool isSelected;

      /// <summary>
      /// True wenn der Eintrag ausgewaehlt ist; markiert dabei auch die Position.
      /// </summary>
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
               this.Notify("IsSelected");
               // This runs only when the value changes. isSelected is written nowhere else, so a
               // mark set directly on the position is not read back into IsSelected.
               this.position.IsMarked = value;
            }
         }
      }
   }
}
