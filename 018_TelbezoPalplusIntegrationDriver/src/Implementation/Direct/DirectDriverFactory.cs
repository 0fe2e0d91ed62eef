/*
 * Builds a direct-mode driver on top of remote machine services and fills its service locator.
 * CreateDriver makes the driver, then RegisterServices pulls the machine services from the
 * factory. It wires configuration, remote and direct services around them and adds the apps
 * launcher if enabled. Last, it registers a parallel set of offline simulation services built from
 * their own factory. The simulation delay time is passed to that offline factory.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Apps;
using Telbezo.Palplus.Integration.Driver.Implementation.Offline;
using Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// DEPRECATED!
    /// </summary>
    [Obsolete("Use static DirectFactory instead")]
    internal class DirectDriverFactory : DriverFactoryBase
    {
        /// <summary>
        /// Gets or sets the time to delay bewteen executions steps.
        /// </summary>
        /// <value>
        /// The time to delay.
        /// </value>
        public TimeSpan? ActivityExecutionSimulationDelayTime { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectDriverFactory"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        [Obsolete("Use DirectFactory.CreateDriver instead")]
        public DirectDriverFactory(string description)
            : base(description)
        {
        }

        /// <summary>
        /// Creates the driver.
        /// </summary>
        /// <param name="factory">The service locator.</param>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        protected override IPalPlusDriver CreateDriver(IServiceFactory factory, string description)
        {
            // The driver must exist before registration, because each service is constructed with
            // it and registration writes into its ServiceLocator.
            DirectDriver driver = new DirectDriver(description, factory);
            RegisterServices(driver, factory);
            return driver;
        }

        /// <summary>
        /// Creates the service factory.
        /// </summary>
        /// <returns></returns>
        protected override IServiceFactory CreateServiceFactory()
        {
            // Each factory connects with a fresh identifier, so every driver gets its own channel. The
            // client API offers no named pipe; the remote service connects to port 64000, its HTTP port,
            // and probes availability only over HTTP.
            IServiceFactory factory = new RemoteMachineServiceFactory(TransportProtocol.Http, Guid.NewGuid());
            return factory;
        }

        /// <summary>
        /// Order matters here. The configuration service must exist before the direct service,
        /// which takes its DefinitionsManager, and the simulation configuration service must
        /// likewise precede the simulation direct service. The simulation subclass reuses this
        /// method, so the factory passed in may hold offline rather than remote services.
        /// </summary>
        internal void RegisterServices(DirectDriver driver, IServiceFactory factory)
        {
            // Each machine service is fetched once, and that same instance is handed to every
            // wrapper that needs it.
            IMachineRemoteService remoteMachineService = factory.GetService(typeof(IMachineRemoteService)) as IMachineRemoteService;

            IMachineDataService machineData = factory.GetService<IMachineDataService>();
            IMachineControlService machineControl = factory.GetService<IMachineControlService>();
            IMachineStatusService machineStatus = factory.GetService<IMachineStatusService>();
            IMachineExecutionService machineExecution = factory.GetService<IMachineExecutionService>();
            IMachineMaintenanceService machineMaintenance = factory.GetService<IMachineMaintenanceService>();

            // Standard Services
            PalPlusConfigurationService pcService = new PalPlusConfigurationService(driver, remoteMachineService, machineData,
                                                                                    machineExecution, machineControl,
                                                                                    machineStatus, machineMaintenance);
            ServiceLocator locator = driver.ServiceLocator;
            locator.RegisterService(typeof(IPalPlusConfigurationService), pcService);
            locator.RegisterService(typeof(IRemoteService), new PalPlusRemoteService(driver, remoteMachineService));

            // Direct Services:
            PalPlusDriverDirectService directService = new PalPlusDriverDirectService(
                driver, pcService.DefinitionsManager,
                remoteMachineService,
                machineData, machineExecution, machineControl);
            // The direct service is both stored on the driver and registered in the locator, so it
            // is reachable either way.
            driver.DirectService = directService;
            locator.RegisterService(typeof(IPalPlusDirectService), directService);

            // The base constructor sets HasAppsLauncherService to true; clearing it before Create
            // leaves IPalPlusAppsLauncherService unregistered.
            if (HasAppsLauncherService)
            {
                // ProductionApp (Desktop-)Service:
                locator.RegisterService(typeof(IPalPlusAppsLauncherService), new PalPlusAppsService(driver, remoteMachineService));
            }

            // BASIS SIMULATION SERVICES
            OfflineMachineRemoteService offlineRemoteMachineService = new OfflineMachineRemoteService();
            // This simulation factory is separate from the one passed in, so the simulation
            // services work on their own machine data. The delay time stays null unless a derived
            // class sets it.
            IServiceFactory simulationFactory = PalPlusMachineServiceFactory.CreateOffline(ActivityExecutionSimulationDelayTime);

            // The fragment is set before the simulation configuration service is built from this
            // service, so that service sees the changed setting from the start.
            IMachineOfflineService offlineMachineService = simulationFactory.GetService<IMachineOfflineService>();
            // Change synchronize to Direct
            offlineMachineService.SynchronizedParameterFragment = Base.ParameterFramework.ParameterFragment.DefinitionWithValues;

            // Simulation Config Service:
            PalPlusOfflineConfigurationService simulationConfigurationService = new PalPlusOfflineConfigurationService(
                driver, offlineRemoteMachineService,
                simulationFactory.GetService<IMachineDataService>(),
                offlineMachineService);
            // Offline services are registered under their own interfaces next to the direct ones,
            // so a caller picks simulation or machine by the interface it requests.
            locator.RegisterService(typeof(IPalPlusOfflineConfigurationService), simulationConfigurationService);

            // Simulation Direct Service:
            PalPlusOfflineDriverDirectService simulationDirectService = new PalPlusOfflineDriverDirectService(
                driver, simulationConfigurationService.DefinitionsManager,
                offlineRemoteMachineService,
                simulationFactory.GetService<IMachineDataService>(),
                simulationFactory.GetService<IMachineExecutionService>(),
                simulationFactory.GetService<IMachineControlService>());
            locator.RegisterService(typeof(IPalPlusOfflineDirectService), simulationDirectService);
        }
    }
}
