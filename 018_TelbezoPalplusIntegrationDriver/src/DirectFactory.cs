using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using System.IO;
using System;
using System.Net;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Factory providing support for loading the Pal direct driver.
    /// </summary>
    public static class DirectFactory
    {
        /// <summary>
        /// Create and initializes a driver with direct execution of activities and direct access to the Pal system.
        /// </summary>
        /// <returns>The driver after initialization.</returns>
        public static IPalPlusDriver CreateDriver()
        {
            // Uses "Driver" as the logging identifier.
            return DirectFactory.CreateDriver("Driver");
        }

        /// <summary>
        /// Create and initializes a driver with direct execution of activities and direct access to the Pal system.
        /// </summary>
        /// <param name="loggingIdentifyer">The identifier to use for logging.</param>
        /// <returns>The driver after initialization.</returns>
        public static IPalPlusDriver CreateDriver(string loggingIdentifyer)
        {
            return new DirectDriverFactory(loggingIdentifyer).Create();
        }

        /// <summary>
        /// Create and initializes a driver named 'Server driver' for server mode execution.
        /// </summary>
        /// <returns>The driver after initialization.</returns>
        public static IPalPlusDriver CreateServerDriver()
        {
            var factory = new DirectDriverFactory("Server Driver");

            // Server and client drivers run without the desktop information center and without the
            // apps launcher.
            factory.ShowDesktopInformationCenter = false;
            factory.HasAppsLauncherService = false;

            return factory.Create();
        }

        /// <summary>
        /// Create and initializes a driver named 'Client Driver' for client modewith a given configuration packet for server.
        /// </summary>
        /// <param name="serverConfigurationPacket">The server configuration.</param>
        /// <returns>The driver after initialization.</returns>
        public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket)
        {
            // The client is a simple simulation driver built from the server's configuration
            // packet.
            var factory = new DirectDriverSimpleSimulationFactory("Clinet Driver", serverConfigurationPacket);

            factory.ShowDesktopInformationCenter = false;
            factory.HasAppsLauncherService = false;

            var driver = factory.Create();

            // Must come after Create, as it needs the driver's services; every simulation-based
            // driver is connected this way.
            ConnectSimulation(driver);

            return driver;
        }

        /// <summary>
        /// Create and initializes a driver preconfigured for simulation.
        /// </summary>
        /// <param name="configurationName">The configuration file to use. The simulator will search inside the excution folder as well as the internal palplus folder for the configuration file.</param>
        /// <param name="activityExecutionSimulationDelayTime">The amount of time an activity will take.</param>
        /// <returns>The instance of the driver after initialization.</returns>
        /// <remarks>The activity execution time will be 'modelled' by a 'sleep' thread for simple demonstration purposes.</remarks>
        public static IPalPlusDriver CreateSimpleSimulationDriver(string configurationName, TimeSpan? activityExecutionSimulationDelayTime)
        {
            var factory = new DirectDriverSimpleSimulationFactory("Simulation Driver", configurationName, activityExecutionSimulationDelayTime);

            var driver = factory.Create();

            ConnectSimulation(driver);

            return driver;
        }

        /// <summary>
        /// Create and initializes a driver preconfigured for simulation.
        /// </summary>
        /// <param name="configurationStream">The configuration stream.</param>
        /// <param name="activityExecutionSimulationDelayTime">The amount of time an activity will take.</param>
        /// <returns>The instance of the driver after initialization.</returns>
        /// <remarks>The activity execution time will be 'modelled' by a 'sleep' thread for simple demonstration purposes.</remarks>
        public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream, TimeSpan? activityExecutionSimulationDelayTime)
        {
            var factory = new DirectDriverSimpleSimulationFactory("Simulation Driver", configurationStream, activityExecutionSimulationDelayTime);

            var driver = factory.Create();

            ConnectSimulation(driver);

            return driver;
        }

        private static void ConnectSimulation(IPalPlusDriver driver)
        {
            var remote = driver.Services.GetService<IRemoteService>();
            // Connects to IPAddress.None with an empty second argument, so no real remote host is
            // contacted.
            remote.Connect(IPAddress.None.ToString(), string.Empty);
        }
    }
}
