/*
 * Offline form of the direct service, working against an offline machine service instead of a live
 * connection. The constructor requires the execution service to be an OfflinePalPlusMachineService
 * so the simulated activity delay can be exposed. The connection check is replaced by a check that
 * definitions have been loaded, so sessions and definition lookups work once a configuration is
 * read.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// The offline implementation for IPalPlusDirectService.
    /// </summary>
    internal class PalPlusOfflineDriverDirectService : PalPlusDriverDirectService, IPalPlusOfflineDirectService
    {
        private readonly OfflinePalPlusMachineService offlinePalPlusMachineService;
        
        internal PalPlusOfflineDriverDirectService(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService,
            IMachineDataService machineDataService, IMachineExecutionService machineExecuteService, IMachineControlService machineControlService)
            : base(driver, definitionsManager, machineRemoteService, machineDataService, machineExecuteService, machineControlService)
        {
            // A direct cast: any other execution service makes construction throw
            // InvalidCastException.
            offlinePalPlusMachineService = (OfflinePalPlusMachineService)machineExecuteService;
        }

        /// <summary>
        /// Passed straight through to the offline machine service, including a null value.
        /// </summary>
        public TimeSpan? ActivityExecutionSimulationDelayTime
        {
            get
            {
                return offlinePalPlusMachineService.ActivityExecutionSimulationDelayTime;
            }

            set
            {
                offlinePalPlusMachineService.ActivityExecutionSimulationDelayTime = value;
            }
        }

        protected internal override void CheckConnected()
        {
            // Base members such as CreateExecutionSession and GetActivityDefinition call this, so
            // without a loaded configuration they throw DriverOfflineException instead of a
            // connection error.
            if (!DefinitionsManager.IsInitialized)
                throw new DriverOfflineException("The Offline Service has no Configuration loaded. Use ReadConfigurationfromActiveConnection or ReadConfiguration(file) from the IPalPlusOfflineConfigurationService.");
        }
    }
}
