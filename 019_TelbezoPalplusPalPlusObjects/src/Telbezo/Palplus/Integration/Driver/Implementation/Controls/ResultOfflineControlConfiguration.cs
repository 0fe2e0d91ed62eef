/*
 * Offline control configuration whose data filter is a list of machine object references. That
 * list is taken from an offline data packet, or left empty when the configuration is built from a
 * control type alone, and the base class obtains it through ProvideControlDataFilter.
 */
using System.Diagnostics.Contracts;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
   {
   public sealed class ResultOfflineControlConfiguration : OfflineControlConfiguration
      {
      System.Collections.Generic.IEnumerable<MachineObjectReference> filter;

      public ResultOfflineControlConfiguration(UserControlOfflineDataPacket offlineDataPacket)
         : base(offlineDataPacket)
         {
         this.filter = offlineDataPacket.Filter;
         }

      public ResultOfflineControlConfiguration(ControlType type)
         : base(type)
         {
         // An empty array, so this constructor never leaves the filter null.
         this.filter = new MachineObjectReference[0];
         }

      protected override System.Collections.Generic.IEnumerable<MachineObjectReference> ProvideControlDataFilter()
         {
         return this.filter;
         }

      /// <summary>
      /// Has no checks, so validation never throws.
      /// </summary>
      public override void ValidateParameters()
         {
         }
      }
   }
