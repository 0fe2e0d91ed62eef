using System;
using System.Globalization;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Conatain information about changes in status of a switch valve.
   /// </summary>
   public class SwitchValveStatusChangedEventArgs:EventArgs
   {
      /// <summary>
      ///  Initializes a new instance of the <see cref="SwitchValveStatusChangedEventArgs"/> class. 
      /// </summary>
      public SwitchValveStatusChangedEventArgs(IModule module, int status)
      {
         Module = module;
         // Parsing the invariant decimal text of status accepts any integer, including one with no
         // named member, so Status may hold an undefined value.
         Status = (PalPlusValveDriveStatusType)Enum.Parse(typeof(PalPlusValveDriveStatusType), status.ToString(CultureInfo.InvariantCulture));
      }

      /// <summary>
      /// Get/set the Module
      /// </summary>
      public IModule Module { get; private set; }

      /// <summary>
      /// Get/set the status of the module
      /// </summary>
      public PalPlusValveDriveStatusType Status { get; private set; }
   }
}
