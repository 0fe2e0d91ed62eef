namespace Telbezo.Palplus.PalPlusApi.Offline
{
    using System;

    /// <summary>
    /// Provides a factory for services provided by an offline machine.
    /// </summary>
    public class OfflineMachineServiceFactory : ServiceFactoryBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineMachineServiceFactory"/> class
        /// without an activity execution time.
        /// </summary>
        public OfflineMachineServiceFactory()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineMachineServiceFactory"/> class.
        /// </summary>
        /// <param name="activityExecutionTime">
        /// Providing a <see langword="null"/> will produce asynchronous activities that
        /// must be set to run manually after creation.
        /// </param>
        public OfflineMachineServiceFactory(TimeSpan? activityExecutionTime)
        {
            // One machine service instance backs every contract below, so all services share the
            // same simulated machine state.
            var machineService = new OfflinePalPlusMachineService();

            // Only overrides the delay when given; with null the service keeps its own default,
            // which the constructor docs describe as manually run activities.
            if (activityExecutionTime != null)
            {
                machineService.ActivityExecutionSimulationDelayTime = activityExecutionTime;
            }

            // Register available service contracts
            this.RegisterService(typeof(IMachineDataService), machineService);
            // Each contract maps to the same object; GetService for any of these types returns
            // that single instance.
            this.RegisterService(typeof(IMachineControlService), machineService);
            this.RegisterService(typeof(IMachineExecutionService), machineService);
            this.RegisterService(typeof(IMachineOfflineService), machineService);
            this.RegisterService(typeof(IMachineStatusService), machineService);
            this.RegisterService(typeof(IMachineMaintenanceService), machineService);
            this.RegisterService(typeof(IMachineLocalService), machineService);
        }
    }
}
