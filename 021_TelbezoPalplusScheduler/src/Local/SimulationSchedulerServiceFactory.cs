/*
 * Builds the scheduler's services for the simulation environment. The constructor asks one
 * OfflineMachineServiceFactory for each machine service and hands six of them to a new
 * SchedulerController. It wraps that controller in a LocalSchedulerService, then registers the
 * machine services, the controller and the scheduler service under their interface types through
 * RegisterService. The controller is registered as IApplicationService, and one
 * LocalSchedulerService instance answers all four scheduler interfaces, so callers of any of them
 * work against the same controller.
 */
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler.Local 
{
	/// <summary>
	/// Service factory for the scheduler in the simulation environment. All necessary services are retrieved from
	/// the robot simulation.
	/// </summary>
public class SimulationSchedulerServiceFactory : ServiceFactoryBase
	{
		private readonly SchedulerController simulationSchedulerController;
		private readonly LocalSchedulerService simulationSchedulerService;
		/// <summary>
		/// Created by the field initializer, so it already exists when the constructor body starts
		/// asking it for services.
		/// </summary>
		private readonly OfflineMachineServiceFactory robotSimulationFactory = new OfflineMachineServiceFactory();
		
		public SimulationSchedulerServiceFactory() {
			IMachineDataService machineDataService = null;
			IMachineExecutionService machineExecutionService = null;
			IMachineStatusService machineStatusService = null;
			IMachineControlService machineControlService = null;
			IMachineMaintenanceService machineMaintenanceService = null;
			IMachineLocalService machineLocalService = null;

			// Each GetService result is cast to the requested interface: a null result passes
			// through the cast as null, while an object of another type throws
			// InvalidCastException here.
			machineDataService = (IMachineDataService)robotSimulationFactory.GetService(typeof(IMachineDataService));
			machineExecutionService = (IMachineExecutionService)robotSimulationFactory.GetService(typeof(IMachineExecutionService));
			machineStatusService = (IMachineStatusService)robotSimulationFactory.GetService(typeof(IMachineStatusService));
			machineControlService = (IMachineControlService)robotSimulationFactory.GetService(typeof(IMachineControlService));
			machineMaintenanceService = (IMachineMaintenanceService)robotSimulationFactory.GetService(typeof(IMachineMaintenanceService));
			machineLocalService = (IMachineLocalService)robotSimulationFactory.GetService(typeof(IMachineLocalService));

			// The controller has to exist before the scheduler service below, which receives it in
			// its constructor.
			this.simulationSchedulerController = new SchedulerController(machineDataService, machineExecutionService,
				machineStatusService, machineControlService, machineMaintenanceService, machineLocalService);

			this.simulationSchedulerService = new LocalSchedulerService(simulationSchedulerController);
			
			// Fetched on its own because it may be null, and it is then left unregistered instead
			// of being registered as null.
			IMachineRemoteService machineRemoteService = 
				(IMachineRemoteService)robotSimulationFactory.GetService(typeof(IMachineRemoteService));

			// register services; the simulated machine offers no remote service of its own, and
			// its configuration is read through the offline service.
			if (machineRemoteService != null)
				RegisterService(typeof(IMachineRemoteService), machineRemoteService);
			// The offline service is registered straight from the simulation factory without a
			// null check.
			RegisterService(typeof(IMachineOfflineService), (IMachineOfflineService)robotSimulationFactory.GetService(typeof(IMachineOfflineService)));
			RegisterService(typeof(IMachineDataService), machineDataService);
			RegisterService(typeof(IMachineExecutionService), machineExecutionService);
			RegisterService(typeof(IMachineStatusService), machineStatusService);
			RegisterService(typeof(IMachineControlService), machineControlService);
			RegisterService(typeof(IMachineMaintenanceService), machineMaintenanceService);
			RegisterService(typeof(IMachineLocalService), machineLocalService);

			// The controller itself is what callers receive when they ask for IApplicationService.
			RegisterService(typeof(IApplicationService), simulationSchedulerController);

			RegisterService(typeof(IMachineDataService), machineDataService);

			// ...for the IScheduler interfaces
			RegisterService(typeof(ISampleCreationService), simulationSchedulerService);
			// This is the same LocalSchedulerService object registered for ISampleCreationService,
			// so execution, testing and administration requests all reach the one controller.
			RegisterService(typeof(ISampleExecutionService), simulationSchedulerService);
			RegisterService(typeof(ISchedulerTestingService), simulationSchedulerService);
			RegisterService(typeof(ISchedulerAdministrationService), simulationSchedulerService);
		}
	}
}
