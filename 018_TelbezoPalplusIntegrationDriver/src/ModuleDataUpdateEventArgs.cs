using System;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Holds information about changes to parameters of modules.
   /// </summary>
   public class ModuleDataUpdateEventArgs : EventArgs
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ModuleDataUpdateEventArgs"/> class, 
      /// used for testing only - do not use.
      /// </summary>
      public ModuleDataUpdateEventArgs()
      {
         ChangeType = ModuleDataChangeType.Modified;
      }

      /// <summary>
      /// Only ChangeType is set here; ObjectId, Module, ParameterName and both values stay at their
      /// defaults until the caller assigns them.
      /// </summary>
      internal ModuleDataUpdateEventArgs(Telbezo.Palplus.Base.MachineObjectChangedType palPlusChangeType)
      {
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
            // Unlisted change types fall back to Modified, the same default as the test
            // constructor.
            default:
               ChangeType = ModuleDataChangeType.Modified;
               break;
         }
      }

      /// <summary>
      /// Get/set the guid of the object.
      /// </summary>
      public Guid ObjectId { get; internal set; }

      /// <summary>
      /// Get/set the module which is changed.
      /// </summary>
      public IModule Module { get; internal set; }

      /// <summary>
      /// Get/set the type of change.
      /// </summary>
      public ModuleDataChangeType ChangeType { get; internal set; }

      /// <summary>
      /// Get/set the name of the parameter whose value is changed.
      /// </summary>
      public string ParameterName { get; internal set; }

      /// <summary>
      /// Get/set the old value of the parameter (null if it wasn't set before).
      /// </summary>
      public object OldValue { get; internal set; }

      /// <summary>
      /// Get/set the new value of the parameter.
      /// </summary>
      public object NewValue { get; internal set; }

      /// <summary>
      /// Creates a string representation of this object.
      /// </summary>
      /// <returns>The string representation of this object.</returns>
      public override string ToString()
      {
         var sb = new StringBuilder();
         // Module may be unset, so a null module prints as an empty name instead of throwing.
         var name = Module != null ? Module.Name : string.Empty;
         // OldValue is not shown; e.g. a Modified change of "Speed" to 5 on module "M1" prints
         // "<Modified M1.Speed=5>".
         sb.AppendFormat("<{0} {1}.{2}={3}>", ChangeType, name, ParameterName, NewValue);

         return sb.ToString();
      }
   }
}
