namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel
{
   using System.Linq;

   using Telbezo.Palplus.PalPlusApi;

   /// <summary>
   /// A monitoring module accesses Ports, Lims or deals with simulation.
   /// </summary>
   internal interface IStatusMonitorModule
   {
      /// <summary>
      /// Enables the monitoring module to initialize itself
      /// </summary>
      /// <param name="factory">Provides access to remote interfaces</param>
      void Initilaize(IServiceFactory factory);

      /// <summary>
      /// True if the module access an available/enabled ressource, false if not.
      /// </summary>
      bool IsAvailable { get; }

      /// <summary>
      /// Connects the ressource.
      /// </summary>
      void Connect();

      /// <summary>
      /// Disconnects from ressource.
      /// </summary>
      void Disconnect();
   }
}
