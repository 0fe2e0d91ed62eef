/*
 * Builds drivers that talk to the machine through a scheduler. SchedulerDriverFactory creates a
 * NetTcp remote service factory wrapped in a scheduler service factory; CreateDriver then builds a
 * ScheduledDriver, starts the application service if one is registered, and RegisterServices
 * builds the configuration, scheduler, remote, optional apps and offline configuration services
 * and registers them with the driver's service locator. SchedulerSimpleSimulationDriverFactory
 * swaps the service factory for one where a single offline machine service answers every machine
 * service interface and an offline scheduler service answers every scheduler interface, loaded
 * from a configuration packet, a file or a stream.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// DriverFactory for client server communication via scheduler.
    /// </summary>
    [Obsolete("Use static ScriptingFactory.CreateDriver instead")]
    internal class SchedulerDriverFactory : DriverFactoryBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set only by the packet constructor of the simulation factory; when it has a host
        /// address, RegisterServices copies host, port and transport protocol into the driver.
        /// </summary>
        protected ClientConfiguration _clientFromServerConfiguration;

        /// <summary>
        /// Backing list for ScriptExtensions; passed to each ScheduledDriver this factory creates.
        /// </summary>
        private readonly List<IScriptExtensionProvider> scriptExtensions = new List<IScriptExtensionProvider>();


        [Obsolete("Use ScriptingFactory.CreateDriver instead")]
        public SchedulerDriverFactory(string description)
            : base(description)
        {
            
        }

        internal IEnumerable<IScriptExtensionProvider> ScriptExtensions
        {
            get { return scriptExtensions; }
            // Replaces the current contents instead of appending; assigning null just empties the
            // list.
            set
            {
                scriptExtensions.Clear();
                if (value != null)
                {
                    scriptExtensions.AddRange(value);
                }
            }
        }

        protected override IPalPlusDriver CreateDriver(IServiceFactory factory, string description)
        {
            var driver = new ScheduledDriver(description, factory, ScriptExtensions);

            // The pattern match starts the application service only when the factory returns an
            // object implementing IApplicationService.
            if (factory.GetService(typeof(IApplicationService)) is IApplicationService appService)
            {
                appService.Start();
            }
            // Services are registered after the driver exists and the application service has
            // started.
            RegisterServices(driver, factory);
            

            logger.Info("Created Scheduled Driver with description {0}.", description);
            return driver;
        }
       
        protected override IServiceFactory CreateServiceFactory()
        {
            IServiceFactory factory = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.NetTcp);
            IServiceFactory schedulerServiceFactory = new Telbezo.Palplus.Scheduler.Remote.RemoteSchedulerServiceFactory(factory);
            return schedulerServiceFactory;
        }

        #region private methods

        private void RegisterServices(PalPlusDriver driver, IServiceFactory factory)
        {
            // Each service is looked up by type from the factory; a missing one comes back as null
            // and is passed on here without a check.
            var remoteService = factory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;
            var executeSampleService = factory.GetService<Telbezo.Palplus.Scheduler.ISampleExecutionService>();
            var createSampleService = factory.GetService<Telbezo.Palplus.Scheduler.ISampleCreationService>();
            var schedulerAdministrationService = factory.GetService<Telbezo.Palplus.Scheduler.ISchedulerAdministrationService>();
            var machineDataService = factory.GetService<IMachineDataService>();
            var machineControlService = factory.GetService<IMachineControlService>();
            var machineStatusService = factory.GetService<IMachineStatusService>();
            var machineExecutionService = factory.GetService<IMachineExecutionService>();
            var machineMaintenanceService = factory.GetService<IMachineMaintenanceService>();
            var schedulerTestingService = factory.GetService(typeof(Telbezo.Palplus.Scheduler.ISchedulerTestingService)) as Telbezo.Palplus.Scheduler.ISchedulerTestingService;

            // The configuration, scheduler and remote services share the same remote and machine
            // service instances from the factory.
            var configService = new PalPlusConfigurationService(driver, remoteService, machineDataService, machineExecutionService, machineControlService, machineStatusService, machineMaintenanceService);
            configService.PrefetchParametersDefault = true;

            Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusSchedulerService schedulerService = new PalPlusDriverScheduledService(
                        driver, remoteService, schedulerAdministrationService, createSampleService, executeSampleService, schedulerTestingService, machineDataService, machineControlService, machineStatusService);

            Telbezo.Palplus.Integration.Driver.IRemoteService rservice = new PalPlusRemoteService(driver, remoteService);

            var serviceLocator = driver.ServiceLocator;
            serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.IPalPlusConfigurationService), configService);
            serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.IRemoteService), rservice);
            serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.Scheduled.IPalPlusSchedulerService), schedulerService);

            // Copying the fields one by one keeps the driver's existing HostAddress object.
            if (_clientFromServerConfiguration != null && _clientFromServerConfiguration.HostAddress != null)
            {
                driver.HostAddress.Host = _clientFromServerConfiguration.HostAddress.Host;
                driver.HostAddress.Port = _clientFromServerConfiguration.HostAddress.Port;
                driver.HostAddress.TransportProtocol = _clientFromServerConfiguration.HostAddress.TransportProtocol;
            }

            // The apps launcher service is registered only when HasAppsLauncherService is true.
            if (HasAppsLauncherService)
            {
                var appsService = new Telbezo.Palplus.Integration.Driver.Implementation.Apps.PalPlusAppsService(driver, remoteService);
                serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.Apps.IPalPlusAppsLauncherService), appsService);
            }

            var offlineRemoteService = new Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices.OfflineMachineRemoteService();

            // The offline configuration service gets its own offline factory and remote service,
            // separate from the factory passed to this method.
            IServiceFactory offlineFactory = PalPlusMachineServiceFactory.CreateOffline();
            var offlineService = offlineFactory.GetService<Telbezo.Palplus.PalPlusApi.Offline.IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.GC;

            var offlineData = offlineFactory.GetService<IMachineDataService>();
            var offlineDriverService = new Telbezo.Palplus.Integration.Driver.Implementation.Offline.PalPlusOfflineConfigurationService(driver, offlineRemoteService, offlineData, offlineService);
            serviceLocator.RegisterService(typeof(Telbezo.Palplus.Integration.Driver.IPalPlusOfflineConfigurationService), offlineDriverService);
        }

        #endregion private methods


    }

    [Obsolete("Use ScriptingFactory.CreateSimpleSimulationDriver instead")]
    internal class SchedulerSimpleSimulationDriverFactory : SchedulerDriverFactory
    {
        private readonly object configuration;

        /// <summary>
        /// The packet must be a UserControlDataPacket whose Configuration is a ClientConfiguration;
        /// otherwise an ArgumentNullException is thrown.
        /// </summary>
        internal SchedulerSimpleSimulationDriverFactory(string description, ExchangeDataPackage clientConfigurationPacket)
            : base(description)
        {
            if (clientConfigurationPacket == null)
                throw new ArgumentNullException("clientConfigurationPacket");
            // The packet is stored as the object for LoadMachineData, and its ClientConfiguration
            // is kept separately for the host address.
            this.configuration = clientConfigurationPacket;
            var userControlPacket = clientConfigurationPacket as UserControlDataPacket;
            if (userControlPacket == null)
                throw new ArgumentNullException("clientConfigurationPacket must be a UserControlDataPacket");

            var clientConfig = userControlPacket.Configuration as ClientConfiguration;

            if (clientConfig == null)
                throw new ArgumentNullException("clientConfigurationPacket must be a ClientConfiguration");

            this._clientFromServerConfiguration = clientConfig;
        }

        /// <summary>
        /// File and stream forms set no client configuration, so the driver's host address is not
        /// overwritten.
        /// </summary>
        internal SchedulerSimpleSimulationDriverFactory(string description, string offlineConfigurationFile)
            : base(description)
        {
            if (offlineConfigurationFile == null)
                throw new ArgumentNullException("offlineConfigurationFile");
            configuration = offlineConfigurationFile;
        }

        internal SchedulerSimpleSimulationDriverFactory(string description, System.IO.Stream offlineConfigurationStream)
            : base(description)
        {
            if (offlineConfigurationStream == null)
                throw new ArgumentNullException("offlineConfigurationStream");
            configuration = offlineConfigurationStream;
        }

        protected override IServiceFactory CreateServiceFactory()
        {

            // Starts from an empty offline service factory and fills it by hand below.
            var factory = new Implementation.OfflineMachineServices.DriverOfflineServiceFactory();

            IServiceFactory offlineFactory = PalPlusMachineServiceFactory.CreateOffline();

            var offlineService = offlineFactory.GetService<Telbezo.Palplus.PalPlusApi.Offline.IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.GC;

            // Loads the machine data from whichever object a constructor stored: the packet, a
            // file path or a stream.
            LoadMachineData(offlineService, configuration);

            // The same offline service instance is registered for all six machine service
            // interfaces, so data, control, execution, status and maintenance calls share one
            // simulated state.
            factory.Register(typeof(IMachineDataService), offlineService);
            factory.Register(typeof(IMachineControlService), offlineService);
            factory.Register(typeof(IMachineExecutionService), offlineService);
            factory.Register(typeof(Telbezo.Palplus.PalPlusApi.Offline.IMachineOfflineService), offlineService);
            factory.Register(typeof(IMachineStatusService), offlineService);
            factory.Register(typeof(IMachineMaintenanceService), offlineService);

            // A separate offline remote service stands in for the machine remote service.
            var offlineRemoteService = new Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices.OfflineMachineRemoteService();

            factory.Register(typeof(IMachineRemoteService), offlineRemoteService);

            // One offline scheduler service, built on the offline factory's data service, is
            // registered for all four scheduler interfaces.
            var dummySchedulerService = new Telbezo.Palplus.Scheduler.Remote.OfflineSchedulerService(offlineFactory.GetService<IMachineDataService>());
            factory.Register(typeof(Telbezo.Palplus.Scheduler.ISchedulerAdministrationService), dummySchedulerService);
            factory.Register(typeof(Telbezo.Palplus.Scheduler.ISampleCreationService), dummySchedulerService);
            factory.Register(typeof(Telbezo.Palplus.Scheduler.ISampleExecutionService), dummySchedulerService);
            factory.Register(typeof(Telbezo.Palplus.Scheduler.ISchedulerTestingService), dummySchedulerService);

            return factory;
        }

    }
}
