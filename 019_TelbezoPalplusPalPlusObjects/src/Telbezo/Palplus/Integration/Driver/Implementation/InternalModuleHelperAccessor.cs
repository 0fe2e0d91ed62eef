/*
 * Converts between ModuleReference and MachineObjectReference in both directions: one method reads
 * the wrapped ReferenceObject, the other wraps a reference in a new ModuleReference.
 */
using System.Xml.Serialization;
using System.IO.Compression;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Driver.Implementation
   {
   public class InternalModuleHelperAccessor
      {
      public static MachineObjectReference GetMachineReference(ModuleReference reference)
         {
         return reference.ReferenceObject;
         }

      public static ModuleReference CreateModuleReference(MachineObjectReference machineObjectReference)
         {
         return new ModuleReference(machineObjectReference);
         }
      }
   }
