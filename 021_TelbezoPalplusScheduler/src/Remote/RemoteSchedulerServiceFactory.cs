/*
 * Builds a service registry for a remote scheduler on top of an existing machine service factory.
 * The constructor takes the machine remote, data and control services from the inner factory and
 * wraps them in one scheduler service and one script storage service. It registers those two
 * together with the inner factory's machine services, so a caller can resolve both scheduler and
 * machine services from this single factory.
 */
using System;

using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler;

namespace Telbezo.Palplus.Scheduler.Remote
{
    /// <summary> remote scheduler service factory </summary>
    public class RemoteSchedulerServiceFactory : ServiceFactoryBase
    {
        private readonly RemoteSchedulerService remoteSchedulerService;
        private readonly IServiceFactory remoteMachineServiceFactory;
        private readonly IScriptStorageService remoteScriptStorageService;

        /// <summary> initializes new instance of RemoteSchedulerServiceFactory </summary>
        public RemoteSchedulerServiceFactory(IServiceFactory innerFactory)
        {
            // The inner factory is required, since every service registered below is either taken
            // from it or built from its services.
            if (innerFactory == null)
            {
                throw new ArgumentNullException("innerFactory");
            }

            this.remoteMachineServiceFactory = innerFactory;

            var remoteService = (IMachineRemoteService)this.remoteMachineServiceFactory.GetService(typeof(IMachineRemoteService));
            var remoteMachineDataService = (IMachineDataService)this.remoteMachineServiceFactory.GetService(typeof(IMachineDataService));
            var remoteMachineControlService = (IMachineControlService)this.remoteMachineServiceFactory.GetService(typeof(IMachineControlService));

            // A single RemoteSchedulerService instance backs the creation, execution, testing and
            // administration interfaces, so all four share its state.
            remoteSchedulerService = new RemoteSchedulerService(remoteService, remoteMachineDataService, remoteMachineControlService);
            
            // The script storage service needs only the remote service, whose connection events
            // drive its own connection.
            remoteScriptStorageService = new RemoteScriptStorageService(remoteService);

            RegisterService(typeof(ISampleCreationService), remoteSchedulerService);
            RegisterService(typeof(ISampleExecutionService), remoteSchedulerService);
            RegisterService(typeof(ISchedulerTestingService), remoteSchedulerService);
            RegisterService(typeof(ISchedulerAdministrationService), remoteSchedulerService);

            RegisterService(typeof(IScriptStorageService), remoteScriptStorageService);

            // The inner factory's machine services are registered again here, so lookups through
            // this factory reach them as well.
            RegisterService(typeof(IMachineRemoteService), this.remoteMachineServiceFactory.GetService<IMachineRemoteService>());
            RegisterService(typeof(IMachineDataService), this.remoteMachineServiceFactory.GetService<IMachineDataService>());
            RegisterService(typeof(IMachineControlService), this.remoteMachineServiceFactory.GetService<IMachineControlService>());
            RegisterService(typeof(IMachineStatusService), this.remoteMachineServiceFactory.GetService<IMachineStatusService>());
            RegisterService(typeof(IMachineExecutionService), this.remoteMachineServiceFactory.GetService<IMachineExecutionService>());
            RegisterService(typeof(IMachineMaintenanceService), this.remoteMachineServiceFactory.GetService<IMachineMaintenanceService>());
        }
    }
}
