/*
 * Builds a direct driver whose machine is fully simulated from an offline configuration. The
 * configuration can come as a file name, a stream or a client configuration packet. The
 * constructors only check and store that source. CreateServiceFactory, run by the base Create,
 * loads it into one offline machine service and registers that service under every machine service
 * interface. CreateDriver then makes a simulation driver and runs the inherited RegisterServices
 * over that factory.
 */
using System;
using System.IO;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// DEPRECATED!
    /// </summary>
    [Obsolete("Use DirectFactory.CreateSimpleSimulationDriver instead")]
    internal class DirectDriverSimpleSimulationFactory : DirectDriverFactory
    {
        /// <summary>
        /// Holds a string, Stream or ExchangeDataPackage; LoadMachineData picks the loading path by
        /// its runtime type.
        /// </summary>
        private readonly object configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectDriverSimpleSimulationFactory"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="offlineConfigurationFile">The offline configuration file.</param>
        /// <param name="activityExecutionSimulationDelayTime">The Simulation-Delay-Time</param>
        /// <exception cref="ArgumentNullException">exception is thrown if offlineConfigurationFile is null</exception>
        [Obsolete("Use DirectFactory.CreateSimpleSimulationDriver instead")]
        public DirectDriverSimpleSimulationFactory(string description, string offlineConfigurationFile, TimeSpan? activityExecutionSimulationDelayTime)
            : base(description)
        {
            // The file is not opened here; a missing or unreadable file fails only when Create
            // loads it.
            if (offlineConfigurationFile == null)
            {
                throw new ArgumentNullException("offlineConfigurationFile");
            }
            ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime;
            configuration = offlineConfigurationFile;
        }

        /// <summary>
        /// The stream is read during Create, and LoadMachineData does not dispose it, so the caller
        /// keeps it open until then and owns it afterwards.
        /// </summary>
        internal DirectDriverSimpleSimulationFactory(string description, Stream offlineConfigurationStream, TimeSpan? activityExecutionSimulationDelayTime)
            : base(description)
        {
            if (offlineConfigurationStream == null)
            {
                throw new ArgumentNullException("offlineConfigurationStream");
            }
            ActivityExecutionSimulationDelayTime = activityExecutionSimulationDelayTime;
            configuration = offlineConfigurationStream;
        }

        /// <summary>
        /// This constructor leaves the simulation delay time null. The packet must be a
        /// UserControlDataPacket carrying a ClientConfiguration, because LoadMachineData casts its
        /// Configuration to that type.
        /// </summary>
        internal DirectDriverSimpleSimulationFactory(string description, ExchangeDataPackage clientConfigurationPacket)
            : base(description)
        {
            if (clientConfigurationPacket == null)
            {
                throw new ArgumentNullException("clientConfigurationPacket");
            }
            configuration = clientConfigurationPacket;
            var packet = clientConfigurationPacket as UserControlDataPacket;
            if (packet == null)
            {
                throw new ArgumentNullException("clientConfigurationPacket must be a ClientConfiguration");
            }
            if (!(packet.Configuration is ClientConfiguration))
            {
                throw new ArgumentNullException("clientConfigurationPacket must be a ClientConfiguration");
            }
        }

        /// <summary>
        /// Creates the driver.
        /// </summary>
        /// <param name="factory">The locator.</param>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        protected override IPalPlusDriver CreateDriver(IServiceFactory factory, string description)
        {
            // Follows the base flow, except the driver is a DirectDriverSimulation.
            // RegisterServices still builds its own second offline factory for the simulation
            // interfaces.
            DirectDriverSimulation driver = new DirectDriverSimulation(description, factory);
            RegisterServices(driver, factory);
            return driver;
        }

        /// <summary>
        /// Creates the service factory.
        /// </summary>
        /// <returns></returns>
        protected override IServiceFactory CreateServiceFactory()
        {
            DriverOfflineServiceFactory serviceFactory = new DriverOfflineServiceFactory();

            // Data is loaded into the offline service before it is registered, so every consumer
            // sees the configured machine from the first call.
            IServiceFactory offlineServices = PalPlusMachineServiceFactory.CreateOffline(ActivityExecutionSimulationDelayTime);
            IMachineOfflineService offlineMachineService = offlineServices.GetService<IMachineOfflineService>();

            // We want to work in Direct mode, not virtually (the default):
            offlineMachineService.SynchronizedParameterFragment = Base.ParameterFramework.ParameterFragment.DefinitionWithValues;

            LoadMachineData(offlineMachineService, configuration);

            // One instance serves all six machine interfaces, so data, control, execution, status
            // and maintenance calls share the same simulated state.
            serviceFactory.Register(typeof(IMachineDataService), offlineMachineService);
            serviceFactory.Register(typeof(IMachineControlService), offlineMachineService);
            serviceFactory.Register(typeof(IMachineExecutionService), offlineMachineService);
            serviceFactory.Register(typeof(IMachineOfflineService), offlineMachineService);
            serviceFactory.Register(typeof(IMachineStatusService), offlineMachineService);
            serviceFactory.Register(typeof(IMachineMaintenanceService), offlineMachineService);

            // The remote machine interface is also backed by an offline implementation.
            OfflineMachineRemoteService remoteMachineService = new OfflineMachineRemoteService();
            serviceFactory.Register(typeof(IMachineRemoteService), remoteMachineService);

            return serviceFactory;
        }
    }
}
