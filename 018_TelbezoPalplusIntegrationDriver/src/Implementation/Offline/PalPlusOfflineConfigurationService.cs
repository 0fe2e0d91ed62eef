/*
 * Offline configuration service that works on a configuration held by an offline machine service
 * rather than on a live connection. A configuration is loaded either from the connected machine,
 * through the online configuration service, or from a GZip-compressed stream or file. Each load
 * ends with InitService, and the loaded configuration can be written back out in the same
 * compressed form. A non-null base-class moduleManager is what counts as loaded, and
 * CheckConnected applies that rule before any write. Validation here never reports a message.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;

using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Offline
{
    internal class PalPlusOfflineConfigurationService : PalPlusConfigurationBaseService, IPalPlusOfflineConfigurationService
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IMachineOfflineService machineOfflineService;

        TraySystemConfiguration traySystemConfiguration;

        protected internal override TraySystemConfiguration TrayConfiguration
        {
            get
            {
                return this.traySystemConfiguration;
            }
        }

        internal PalPlusOfflineConfigurationService(
            PalPlusDriver driver, 
            IMachineRemoteService machineRemoteService, 
            IMachineDataService machineDataService, 
            IMachineOfflineService machineOfflineService)
            : base(driver, machineRemoteService, machineDataService)
        {
            // Must be non-null here because the tray configuration below is built from it.
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            if (machineOfflineService == null)
            {
                throw new ArgumentNullException("machineOfflineService");
            }
            this.machineOfflineService = machineOfflineService;

            this.traySystemConfiguration = new TraySystemConfiguration(machineDataService);
        }

        public override void Dispose()
        {
            // Cleared before the base dispose, so afterwards TrayConfiguration returns null.
            this.traySystemConfiguration = null;
            base.Dispose();
        }

        public override IEnumerable<IValidationMessage> ValidateConfiguration()
        {
            // Both validation overloads return a new, empty list whatever the configuration holds.
            return new List<IValidationMessage>();
        }

        public override IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks)
        {
            return new List<IValidationMessage>();
        }

        /// <summary>
        /// Here "connected" means a configuration is loaded, not that a network link exists. One of
        /// the ReadConfiguration methods satisfies it.
        /// </summary>
        protected internal override void CheckConnected()
        {
            if (this.moduleManager == null)
            {
                throw new DriverOfflineException("The Offline Service has no Configuration loaded. Use ReadConfigurationfromActiveConnection or ReadConfiguration(file).");
            }
        }

        public void ReadConfigurationFromActiveConnection()
        {
            // A live remote connection is needed because the configuration is read from the
            // connected machine's data service.
            if (!this.Driver.Services.GetRemoteService().IsConnected)
            {
                throw new DriverException("The Driver is not connected.");
            }

            IMachineDataService machineDataService = this.Driver.PalPlusServices.GetService<IMachineDataService>();
            machineOfflineService.ReadConfiguration(machineDataService);

            // When the synchronized fragment is anything other than Both, the offline copy is
            // updated from the online configuration service's active machine data objects. The
            // cast throws InvalidCastException if that service is not a
            // PalPlusConfigurationService.
            if(machineOfflineService.SynchronizedParameterFragment != Telbezo.Palplus.Base.ParameterFramework.ParameterFragment.Both)
            {
                PalPlusConfigurationService configurationService = (PalPlusConfigurationService)this.Driver.Services.GetConfigurationService();

                machineOfflineService.UpdateConfiguration(configurationService.moduleManager.GetActiveMachineDataObjects());
                 
            }

            // Runs after all reading and updating, so the service is initialised from the finished
            // configuration.
            this.InitService();
        }

        public Boolean HasConfigurationLoaded
        {
            get
            {
                return this.moduleManager != null;
            }
        }

        public void ReadConfiguration(Stream stream)
        {
            // The compressed provider is disposed once reading ends, before InitService runs.
            using (GZipOfflineDataProvider clientDataProvider = new GZipOfflineDataProvider(stream))
            {
                machineOfflineService.ReadConfiguration(clientDataProvider);
            }

            this.InitService();
        }

        public void ReadConfiguration(String configFileName)
        {
            // The file is opened read-only and closed when reading ends, even if reading fails.
            using (FileStream stream = File.OpenRead(configFileName))
            {
	            this.ReadConfiguration(stream);
            }
        }

        public void WriteConfiguration(Stream stream)
        {
            this.CheckConnected();

            using (GZipOfflineDataProvider clientDataProvider = new GZipOfflineDataProvider(stream))
            {
                machineOfflineService.WriteConfiguration(clientDataProvider);
            }
        }

        public void WriteConfiguration(String configFileName)
        {
            // Checked before File.Create so that no file is created or truncated when nothing is
            // loaded.
            this.CheckConnected();

            using (Stream stream = File.Create(configFileName))
            {
                this.WriteConfiguration(stream);
            }
        }
    }
}
