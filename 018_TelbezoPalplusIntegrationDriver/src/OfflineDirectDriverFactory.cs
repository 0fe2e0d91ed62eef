/*
 * Builds the direct driver's services from an offline configuration file instead of a live
 * machine. CreateServiceFactory creates an offline machine service with the optional simulated
 * execution delay and limits synchronization to the public parameter fragment. It reads the
 * gzip-compressed configuration into that service. It then registers that one instance under five
 * machine interfaces and adds a separate offline remote service. The class is marked Obsolete.
 */
using System;
using System.IO;
using Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.Integration.Driver
{
  [Obsolete("This Factory is indended to be used for Development purposes only.")]
  internal class OfflineDirectDriverFactory : DirectDriverFactory
  {
    private readonly string offlineConfigurationFile;

    public OfflineDirectDriverFactory(string description, string offlineConfigurationFile, TimeSpan? activityExecutionSimulationDelayTime)
      : base(description)
    {
      // Only null is rejected here. A bad path fails later, when File.OpenRead runs during Create.
      if (offlineConfigurationFile == null) throw new ArgumentNullException("offlineConfigurationFile");
      // Stored in the inherited property and passed to CreateOffline; null is passed through
      // unchanged.
      ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime;
      this.offlineConfigurationFile = offlineConfigurationFile;
    }

    protected override IServiceFactory CreateServiceFactory()
    {
      var serviceFactory = new DriverOfflineServiceFactory();
        // Offline Machine Factory
        IServiceFactory offlineMachineFactory = PalPlusMachineServiceFactory.CreateOffline(ActivityExecutionSimulationDelayTime);
        var offlineMachineService = offlineMachineFactory.GetService<IMachineOfflineService>();

        // Set before ReadConfiguration, so the setting is already in place when the configuration
        // is loaded.
        offlineMachineService.SynchronizedParameterFragment = Base.ParameterFramework.ParameterFragment.Public;

        // The file is reopened and read on every CreateServiceFactory call. The using block
        // disposes the provider once reading ends.
        using (GZipOfflineDataProvider dataProvider = new GZipOfflineDataProvider(File.OpenRead(offlineConfigurationFile)))
        {
          offlineMachineService.ReadConfiguration(dataProvider);
        }

        // One instance serves data, control, execution, offline and status, so these services
        // share its state.
        serviceFactory.Register(typeof(IMachineDataService), offlineMachineService);
        serviceFactory.Register(typeof(IMachineControlService), offlineMachineService);
        serviceFactory.Register(typeof(IMachineExecutionService), offlineMachineService);
        serviceFactory.Register(typeof(IMachineOfflineService), offlineMachineService);
        serviceFactory.Register(typeof(IMachineStatusService), offlineMachineService);
        var offlineMachineRemoteService = new OfflineMachineRemoteService();
        serviceFactory.Register(typeof(PalPlusApi.Remote.IMachineRemoteService), offlineMachineRemoteService);

        return serviceFactory;
    }
  }
}
