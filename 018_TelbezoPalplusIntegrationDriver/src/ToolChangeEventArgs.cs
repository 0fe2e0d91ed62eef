using System;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Holds common data for the ToolChangeEventArgs objects
   /// </summary>
   public abstract class ToolChangeEventArgs : EventArgs
   {
      /// <summary>
      /// Get/set the GUID of the object.
      /// </summary>
      public Guid ObjectId{ get;internal set; }
      /// <summary>
      /// Get/set the the module of the changed tool
      /// </summary>
      public IModule Tool {get; internal set;}
   }

   /// <summary>
   /// Holds information about the changed type of a head.
   /// </summary>
   public class HeadToolChangeEventArgs : ToolChangeEventArgs
   {
      /// <summary>
      /// Get/set the head for which the changed tool is reported
      /// </summary>
      public PalPlusResourceType Head { get; internal set; }

      /// <summary>
      /// Get a string reprentation of this event
      /// </summary>
      public override string ToString()
      {
         // A head with no tool mounted reports a null Tool, shown as "None".
         var toolName = "None";
         if(Tool != null)
            toolName = Tool.Name;
         return string.Format("HeadToolChangeEvent: Head={0} Tool={1}",
                              Head,
                              toolName);
      }
   }

   /// <summary>
   /// Holds information about the changed type of a park station.
   /// </summary>
   public class ParkStationToolChangeEventArgs : ToolChangeEventArgs
   {
      /// <summary>
      /// Get/set the parkstation for which the module is changed
      /// </summary>
      public string ParkStation { get; internal set; }

      /// <summary>
      /// Get/set the parkslot for which the module is changed
      /// </summary>
      public IModule ParkSlot { get; internal set; }

      /// <summary>
      /// Get a string reprentation of this event
      /// </summary>
      public override string ToString()
      {
         // Tool and ParkSlot may each be null; a missing tool shows "None" while a missing slot
         // shows an empty string.
         var toolName = "None";
         if(Tool != null)
            toolName = Tool.Name;
         var slotName = "";
         if (ParkSlot != null)
            slotName = ParkSlot.Name;
         return string.Format("ParkStationToolChange: Tool={0} Station={1} Slot={2}",
                              toolName,
                              ParkStation,
                              slotName);
      }
   }
}
