using System;

namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// Conatain information about changes in port number in a selector valve.
   /// </summary>
   public class SelectorValvePortChangedEventArgs : EventArgs
   {

      /// <summary>
      ///  Initializes a new instance of the <see cref="SelectorValvePortChangedEventArgs"/> class. 
      /// </summary>
      public SelectorValvePortChangedEventArgs(IModule module, int port)
      {
         // The port number is stored as given, with no range check.
         Module = module;
         Port = port;
      }


      /// <summary>
      /// Get/set the Module
      /// </summary>
      public IModule Module { get; private set; }

      /// <summary>
      /// Get/set the port of the module
      /// </summary>
      public int Port { get; private set; }

   }
}
