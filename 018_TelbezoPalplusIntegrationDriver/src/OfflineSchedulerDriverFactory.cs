/*
 * Builds the scheduler driver's services from an offline configuration file. An offline machine
 * service is created without a simulated delay and limited to the public parameter fragment. It is
 * filled from the gzip-compressed file and registered under five machine interfaces, next to a
 * separate offline remote service. An offline scheduler service is then built on the machine data
 * service and registered under four scheduler interfaces. The class is marked Obsolete.
 */
using System;
using System.IO;
using Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.Remote;

namespace Telbezo.Palplus.Integration.Driver
{
  [Obsolete("This Factory is indended to be used for Development purposes only.")]
  internal class OfflineSchedulerDriverFactory : SchedulerDriverFactory
  {
    private readonly string offlineConfigurationFile;

    public OfflineSchedulerDriverFactory(string description, string offlineConfigurationFile) : base(description)
    {
      // Only null is rejected; a missing or unreadable file surfaces when Create opens it.
      if (offlineConfigurationFile == null) throw new ArgumentNullException(nameof(offlineConfigurationFile));
      this.offlineConfigurationFile = offlineConfigurationFile;
    }

    protected override IServiceFactory CreateServiceFactory()
    {
      var serviceFactory = new DriverOfflineServiceFactory();

      // Offline Machine Factory
      IServiceFactory offlineMachineFactory = PalPlusMachineServiceFactory.CreateOffline();
      // This same instance is registered below for all five machine interfaces.
      var offlineMachineService = offlineMachineFactory.GetService<IMachineOfflineService>();

      offlineMachineService.SynchronizedParameterFragment = Base.ParameterFramework.ParameterFragment.Public;

      // Reading must finish before registration, so that every service registered below already
      // holds the loaded configuration.
      using (GZipOfflineDataProvider dataProvider = new GZipOfflineDataProvider(File.OpenRead(offlineConfigurationFile)))
      {
        offlineMachineService.ReadConfiguration(dataProvider);
      }

      serviceFactory.Register(typeof(IMachineDataService), offlineMachineService);
      serviceFactory.Register(typeof(IMachineControlService), offlineMachineService);
      serviceFactory.Register(typeof(IMachineExecutionService), offlineMachineService);
      serviceFactory.Register(typeof(IMachineOfflineService), offlineMachineService);
      serviceFactory.Register(typeof(IMachineStatusService), offlineMachineService);
      // A separate object from the machine service; it is registered only for the remote
      // interface.
      var offlineMachineRemoteService = new OfflineMachineRemoteService();
      serviceFactory.Register(typeof(PalPlusApi.Remote.IMachineRemoteService), offlineMachineRemoteService);

      // Offline Scheduler Factory
      var offlineSchedulerService = new OfflineSchedulerService(offlineMachineFactory.GetService<IMachineDataService>());
      // The scheduler's data service comes from offlineMachineFactory, not from serviceFactory.
      // One scheduler instance serves administration, sample creation, sample execution and
      // testing.
      serviceFactory.Register(typeof(ISchedulerAdministrationService), offlineSchedulerService);
      serviceFactory.Register(typeof(ISampleCreationService), offlineSchedulerService);
      serviceFactory.Register(typeof(ISampleExecutionService), offlineSchedulerService);
      serviceFactory.Register(typeof(ISchedulerTestingService), offlineSchedulerService);

      // The scheduler services are registered in the same factory as the machine services, so a
      // single locator exposes both.
      return serviceFactory;
    }
  }
}
