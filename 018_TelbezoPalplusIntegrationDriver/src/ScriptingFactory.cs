/*
 * Static entry points that build an IPalPlusDriver. Drivers are built through
 * SchedulerDriverFactory for the default and server variants, or through
 * SchedulerSimpleSimulationDriverFactory for simulation and client variants. The overloads fill in
 * default logging identifiers and a null provider list. Simulation and client drivers are
 * connected to their remote service before being returned, so callers receive them already
 * connected.
 */
namespace Telbezo.Palplus.Integration.Driver
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Telbezo.Palplus.Base.Extensions;
    using Telbezo.Palplus.Integration.Driver.DataExchange;
    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;

    public static class ScriptingFactory
    {
        public static IPalPlusDriver CreateDriver()
        {
            // Uses "Driver" as the default logging identifier.
            return ScriptingFactory.CreateDriver("Driver");
        }

        public static IPalPlusDriver CreateDriver(string loggingIdentifyer)
        {
            return ScriptingFactory.CreateDriver(loggingIdentifyer, null);
        }

        /// <summary>
        /// Providers are copied into an array only when given; with null, the factory keeps its own
        /// ScriptExtensions value.
        /// </summary>
        public static IPalPlusDriver CreateDriver(string loggingIdentifyer, IEnumerable<IScriptExtensionProvider> scriptProvider)
        {
            SchedulerDriverFactory factory = new SchedulerDriverFactory(loggingIdentifyer);
            if (scriptProvider != null)
            {
                factory.ScriptExtensions = scriptProvider.ToArray();
            }
            return factory.Create();
        }


        /// <summary>
        /// First searches the starting directory, then loads the libraries found into the new list,
        /// which is returned even if it stays empty.
        /// </summary>
        public static IEnumerable<IScriptExtensionProvider> SearchScriptExtensionInAssemblies(string startingDirectory)
        {
            List<IScriptExtensionProvider> features = new List<IScriptExtensionProvider>();
            ExtensionLibraryLoader.SearchExtensions(new[] { startingDirectory });
            ExtensionLibraryLoader.LoadExtensionLibraries(features);
            return features;
        }

        public static IPalPlusDriver CreateServerDriver()
        {
            return CreateServerDriver("Server Driver");
        }

        public static IPalPlusDriver CreateServerDriver(string loggingIdentifyer)
        {
            return CreateServerDriver(loggingIdentifyer, null);
        }

        /// <summary>
        /// Unlike CreateDriver, this disables the desktop information center and enables the apps
        /// launcher service.
        /// </summary>
        public static IPalPlusDriver CreateServerDriver(string loggingIdentifyer, IEnumerable<IScriptExtensionProvider> scriptProvider)
        {
            SchedulerDriverFactory factory = new SchedulerDriverFactory(loggingIdentifyer)
                    {
                        ShowDesktopInformationCenter = false,
                        HasAppsLauncherService = true
                    };

            if (scriptProvider != null)
            {
                factory.ScriptExtensions = scriptProvider.ToArray();
            }
            return factory.Create();
        }

        /// <summary>
        /// Builds the driver from a server configuration package instead of a name or stream, with
        /// the same service flags as the server driver, and then connects it.
        /// </summary>
        public static IPalPlusDriver CreateClientDriver(ExchangeDataPackage serverConfigurationPacket)
        {
            SchedulerSimpleSimulationDriverFactory factory = new SchedulerSimpleSimulationDriverFactory("Clinet Driver", serverConfigurationPacket)
                {
                    ShowDesktopInformationCenter = false,
                    HasAppsLauncherService = true
                };

            IPalPlusDriver driver = factory.Create();
            ConnectSimulation(driver);
            return driver;
        }

        /// <summary>
        /// Loads the simulation setup by configuration name; the Stream overload below behaves the
        /// same for a stream.
        /// </summary>
        public static IPalPlusDriver CreateSimpleSimulationDriver(string configurationName)
        {
            SchedulerSimpleSimulationDriverFactory factory = new SchedulerSimpleSimulationDriverFactory("Simulation Driver", configurationName);
            IPalPlusDriver driver = factory.Create();
            ConnectSimulation(driver);

            return driver;
        }

        public static IPalPlusDriver CreateSimpleSimulationDriver(Stream configurationStream)
        {
            SchedulerSimpleSimulationDriverFactory factory = new SchedulerSimpleSimulationDriverFactory("Simulation Driver", configurationStream);
            IPalPlusDriver driver = factory.Create();
            ConnectSimulation(driver);

            return driver;
        }

        private static void ConnectSimulation(IPalPlusDriver driver)
        {
            var remote = driver.Services.GetService<IRemoteService>();
            remote.Connect(System.Net.IPAddress.None.ToString(), ClientRole.GC1);
        }
    }
}
