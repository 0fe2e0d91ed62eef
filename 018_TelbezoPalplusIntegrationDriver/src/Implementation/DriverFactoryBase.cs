using System.IO;
using System.Reflection;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Apps;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Offline;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Base Class for all Driver Unit-par (Direct Api and Unit-test) and Driver-factory (GUI Driver Implementation)
    /// </summary>
    public abstract class DriverFactoryBase
    {
        /// <summary>
        /// Used only for the component information logged at driver creation.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates the service factory.
        /// </summary>
        /// <returns></returns>
        protected abstract IServiceFactory CreateServiceFactory();

        /// <summary>
        /// Creates the driver.
        /// </summary>
        /// <param name="serviceFactory">The service factory.</param>
        /// <param name="description">the driver description</param>
        /// <returns></returns>
        protected abstract IPalPlusDriver CreateDriver(IServiceFactory serviceFactory, string description);

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverFactoryBase"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        protected DriverFactoryBase(string description)
        {
            Description = description;
            // Both flags default to on; callers may switch them off before Create.
            ShowDesktopInformationCenter = true;
            HasAppsLauncherService = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to [show the desktop information center].
        /// </summary>
        /// <value><c>true</c> if [show desktop information center]; otherwise, <c>false</c>.</value>
        public bool ShowDesktopInformationCenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ProductionApp is activated
        /// </summary>
        /// <value><c>true</c> if [has ProductionApp service]; otherwise, <c>false</c>.</value>
        public bool HasAppsLauncherService { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; private set; }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns></returns>
        public IPalPlusDriver Create()
        {
            return CreateInternal(CreateServiceFactory(), Description);
        }

        internal IPalPlusDriver Create(IServiceFactory factory)
        {
            return CreateInternal(factory, Description);
        }

        /// <summary>
        /// Component information is logged on every creation, before the subclass builds the
        /// driver.
        /// </summary>
        private IPalPlusDriver CreateInternal(IServiceFactory factory, string description)
        {
            ServiceLogging.LogComponentInformation(logger, "PALplus Integration Driver", GetType().Assembly);

            // The cast requires CreateDriver to return a PalPlusDriver; any other IPalPlusDriver
            // fails here.
            PalPlusDriver driver = (PalPlusDriver)(CreateDriver(factory, description));

            // The flag is copied at creation time only; changing the property later does not
            // affect drivers already created.
            driver.RobotInformationCenter.ShowDesktopInformationCenter = ShowDesktopInformationCenter;
            return driver;
        }

        /// <summary>
        /// Accepts three forms of offline data, tried in order: a client configuration packet, a
        /// file name, or an open stream.
        /// </summary>
        internal static void LoadMachineData(IMachineOfflineService offlineDataMachineService, object data)
        {
            UserControlDataPacket packet = data as UserControlDataPacket;
            if (packet != null)
            {
                // The packet's Configuration must be a ClientConfiguration or this cast throws.
                ClientConfiguration clientConfiguration = (ClientConfiguration)packet.Configuration;
                clientConfiguration.LoadMachineData(offlineDataMachineService);
                return;
            }
            string filename = data as string;
            if (filename != null)
            {
                // A file opened here is closed again; a stream passed by the caller is left open.
                using (FileStream stream = File.OpenRead(filename))
                {
                    OfflineControlConfiguration.LoadMachineDataFromStream(offlineDataMachineService, stream);
                }
                return;
            }
            Stream dataStream = data as Stream;
            if (dataStream != null)
            {
                OfflineControlConfiguration.LoadMachineDataFromStream(offlineDataMachineService, dataStream);
                return;
            }
            // Null or any other type ends up here.
            throw new InvalidDataException("Invalid data object. Must be a UserControlDataPacket or a fileName or a stream of an offline configuration");
        }
    }
}
