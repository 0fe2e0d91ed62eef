using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Holds information about tray/slot changes in a tray system.
   /// </summary>
   public class TraySystemChangeEventArgs : EventArgs
   {
      /// <summary>
      /// Used only for testing - do not use.
      /// </summary>
      public TraySystemChangeEventArgs()
      {
         // Defaults match what an unknown change type maps to in the internal constructor, so a
         // test instance looks like a plain system-wide modification.
         ChangeType = ModuleDataChangeType.Modified;
         AffectedPart = TraySystemAffectedPart.System;
      }

      /// <summary>
      /// Translates the machine's change type into the driver's own enum; ContainerName, SlotIndex
      /// and Tray are left for the caller to fill in.
      /// </summary>
      internal TraySystemChangeEventArgs(Telbezo.Palplus.Base.MachineObjectChangedType palPlusChangeType, TraySystemAffectedPart affectedPart)
      {
         AffectedPart = affectedPart;
         switch(palPlusChangeType)
         {
            case Telbezo.Palplus.Base.MachineObjectChangedType.Created:
               ChangeType = ModuleDataChangeType.Created;
               break;

            case Telbezo.Palplus.Base.MachineObjectChangedType.Modified:
               ChangeType = ModuleDataChangeType.Modified;
               break;

            case Telbezo.Palplus.Base.MachineObjectChangedType.Removed:
               ChangeType = ModuleDataChangeType.Deleted;
               break;
            // Any change type not listed here is reported as Modified rather than failing.
            default:
               ChangeType = ModuleDataChangeType.Modified;
               break;
         }
      }

      /// <summary>
      /// Get / set the container name.
      /// </summary>
      public string ContainerName { get; internal set; }

      /// <summary>
      /// Combination of container name and slot index.
      /// The format is [ContainerName]:Slot[SlotIndex].
      /// If no slot exists, only the container name will be returned.
      /// </summary>
      public string Location
      {
         get
         {
            // A system-wide change has no location, so the result is empty even when ContainerName
            // is set.
            if (AffectedPart==TraySystemAffectedPart.System) {
               return string.Empty;
            }
            var sb = new StringBuilder();
            sb.Append(ContainerName);
            // Only a tray change adds the slot, e.g. container "Rack1" with slot 3 gives
            // "Rack1:Slot3"; a container change gives "Rack1".
            if (AffectedPart == TraySystemAffectedPart.Tray) {
               sb.Append(":Slot");
               sb.Append(SlotIndex);
            }
            return sb.ToString();
         }
      }

      /// <summary>
      /// Get/set the slot index.
      /// </summary>
      public int SlotIndex { get; internal set; }

      /// <summary>
      /// Get/set the tray module.
      /// </summary>
      public IModule Tray { get; internal set; }

      /// <summary>
      /// Get/set the type of change on the tray module.
      /// </summary>
      public ModuleDataChangeType ChangeType { get; internal set; }

      /// <summary>
      /// Get/set the part of the system that is affected by the change (System, Container or Tray).
      /// </summary>
      public TraySystemAffectedPart AffectedPart { get; internal set; }

      /// <summary>
      /// Creates a string representation of this object.
      /// </summary>
      /// <returns>The string representation of this object.</returns>
      public override string ToString()
      {
         // Location is empty for a System change, so this renders as "<TraySystem_System [] ...>".
         return $"<TraySystem_{AffectedPart} [{Location}] {Tray}>";
      }
   }
}
