using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;

namespace Telbezo.Palplus.Scheduler 
{
	/// <summary>
	/// Provides data service and machine layer execution interface and
	/// manages access to machine objects.
	/// </summary>
	internal class MachineLayerAccess : IMachineLayerAccess
	{
		/// <summary>
		/// The logger name does not match this class name, so logging rules for this class must use
		/// the name given here.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.MachineObjectDataAccess");

		private readonly IMachineDataService dataService;
		private readonly IMachineExecutionService executionService;
		private readonly IMachineStatusService statusService;

		// Caches data for machine objects.
		private readonly MachineObjectDataCache machineObjectDataCache;

		// Caches the list of available resources in the measurement system
		private List<Resource> availableResources;
		/// <summary>
		/// The lock is static, so every instance serializes resource loading and clearing, even
		/// though each instance keeps its own list.
		/// </summary>
		private static readonly object availableResourcesLock = new object();

		#region Constructor.

		/// <summary>
		/// Initializes a new instance of the <see cref="MachineLayerAccess"/> class.
		/// </summary>
		/// <param name="machineDataService">Data service implementation for the measurement layer abstraction.</param>
		public MachineLayerAccess(IMachineDataService machineDataService,
			IMachineExecutionService machineExecutionService,
			IMachineStatusService machineStatusService) {
			// store service instances
			this.dataService = machineDataService;
			// The execution service is used only for activity sessions and aborts.
			this.executionService = machineExecutionService;
			// The status service is stored but none of the code shown here reads it.
			this.statusService = machineStatusService;

			// create the cache for machine objects
			machineObjectDataCache = new MachineObjectDataCache();
		}
		#endregion

		#region Services Delegate methods

		/// <summary>
		/// Gets the underlying data service.
		/// </summary>
		/// <value>The data service.</value>
		public IMachineDataService DataService {
			get { return dataService; }
		}

		/// <summary>
		/// Gets the machine object cache.
		/// </summary>
		public MachineObjectDataCache MachineObjectCache {
			get { return machineObjectDataCache; }
		}

		/// <summary>
		/// Clears all cached data.
		/// </summary>
		public void ClearCache() {
			// The machine object cache and the resource list are cleared together, so the next
			// requests reload both from the data service.
			this.MachineObjectCache.Clear();
			ClearAvailableResources();
		}
		#endregion

		#region IMachineObjectCache Members

		/// <summary>
		/// Returns the machine object data with the specified reference. The data will
		/// be retrieved from the machine layer if it has not been cached
		/// </summary>
		/// <param name="machineObjectReference">The reference.</param>
		/// <returns>
		/// A machine object data
		/// </returns>
		public IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference) {
			IMachineObjectData machineObject;

			// On a cache hit the data service is not called, so changes made on the machine layer
			// after the first read stay unseen until the cache is cleared.
			if (!CheckCache(machineObjectReference.ObjectId, out machineObject)) {

				// get object from the data service
				machineObject = dataService.GetMachineObject(machineObjectReference, ParameterFragment.Recursive);

				// cache ORIGINAL object in case it comes from an IBaseMachineService (simulation or real)
				machineObjectDataCache.Add(machineObjectReference.ObjectId, machineObject);
			}
			return machineObject;
		}

		/// <summary>
		/// Returns a list of machine object data with the specified reference. The data will
		/// be retrieved from the machine layer if it has not been cached.
		/// </summary>
		/// <param name="descriptionReference">The reference.</param>
		/// <param name="parameterFragment">The parameter fragment.</param>
		/// <param name="recurse">Whether to find all matches in container or just first match found.</param>
		/// <returns>
		/// A machine object data
		/// </returns>
		public IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference,
			ParameterFragment parameterFragment, bool recurse) {
			// This always asks the data service and neither reads nor fills the machine object
			// cache.
			return (dataService.GetMachineObjects(descriptionReference, parameterFragment, recurse));
		}

		/// <summary>
		/// Returns a list of names that represent the full path for a machine object.
		/// </summary>
		/// <param name="reference">A reference to the machine object.</param>
		/// <returns>
		/// A list of the machine object ancestors name.  Ancestors.Last() is the machine object.
		/// </returns>
		public IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference) {
			return dataService.GetMachineObjectPath(reference);
		}

		/// <summary>
		/// Retrieves the machine object description data for machine object that contains
		/// the specified machine object interface.  This definition data is part of the
		/// measurement layer information and cannot be modified.
		/// </summary>
		/// <param name="descriptionName">Name of the description.</param>
		/// <returns>
		/// Returns a description for the machine that contains the specified description.
		/// </returns>
		/// <exception cref="ArgumentException"> Thrown if deviceName is null or string.Empty.</exception>
		public IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName) {
			return dataService.GetMachineObjectDescription(descriptionName);
		}

		/// <summary>
		/// Retrieves description for the fundamental activity (measure, manipulate, transport, move) with the specified name.
		/// </summary>
		/// <param name="activityName">Name of the activity description.</param>
		/// <returns>
		/// Returns a description for the activity with the specified name.
		/// </returns>
		/// <remarks>
		/// *** NOTE: Name is really a FQ name (eg. MDevice1-1Device.Program1)  ***
		/// </remarks>
		/// <exception cref="ArgumentException">Argument is null or empty.</exception>
		public IActivityDescriptionData GetActivityDescription(string activityName) {
			return dataService.GetActivityDescription(activityName);
		}
		#endregion

		#region Implementation of IMachineExecution

		/// <summary>
		/// Begins the activity session.
		/// </summary>
		/// <param name="clientId">The client guid.</param>
		/// <param name="resource">The resource.</param>
		/// <param name="scopeName">The scopes.</param>
		/// <remarks> Supports nested activity sessions.</remarks>
		/// <returns>Subscription to activity service for the specified robot arm.</returns>
		public IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName) {
			return executionService.BeginActivitySession(clientId, resource, scopeName);
		}

		/// <summary>
		/// Aborts the activity.
		/// </summary>
		/// <param name="clientId"> The client Id.</param>
		public void AbortActivity(Guid clientId) {
			executionService.AbortActivity(clientId);
		}
		#endregion

		/// <summary>
		/// Returns all configs of type IIncubator from machine data service.
		/// </summary>
		/// <returns>A list of machine objects of type IIncubator.</returns>
		public IEnumerable<IMachineObjectData> GetAvailableIncubators()
		{
			// The true flag searches recursively and returns every incubator found.
			return dataService.GetMachineObjects(MachineObjectReference.FromCapability("IIncubator"), ParameterFragment.Recursive, true);
		}

		/// <summary>
		/// Gets the available overlapping targets.
		/// </summary>
		/// <returns>The list of available overlapping targets</returns>
		public IEnumerable<IMachineObjectData> GetAvailableOverlappingTargets() {
			// The true flag searches recursively and returns every overlapping target found.
			return dataService.GetMachineObjects(MachineObjectReference.FromCapability("IOverlappingTarget"), ParameterFragment.Recursive, true);
		}

		/// <summary>
		/// Gets the available resources (robot arm and other machineobjects that provide resource capabilities)
		/// </summary>
		/// <returns>The list of available resources</returns>
		public IEnumerable<Resource> GetAvailableResources() {
			// The list is built once on first use and stays until ClearCache runs. The same list
			// instance goes to every caller, so changes a caller makes to it are seen by all.
			lock (availableResourcesLock) {
				if (this.availableResources == null) {
					this.availableResources = new List<Resource>();
					this.availableResources.AddRange(GetAvailableRobotArms());
					this.availableResources.AddRange(GetAvailableOverlappingTargetResources());
					// Resources are added in a fixed order: the robot arm, then the overlapping
					// targets, then the chromatograph.
					this.availableResources.AddRange(GetAvailableChromatographs());
				}
				return availableResources;
			}
		}

		/// <summary>
		/// Clears the list of available resources
		/// </summary>
		private void ClearAvailableResources() {
			lock (availableResourcesLock) {
				if (this.availableResources != null) {
					// Setting the list to null makes the next GetAvailableResources call rebuild
					// it.
					availableResources = null;
				}
			}
		}

		/// <summary>
		/// Returns all robot arms from machine data service.
		/// </summary>
		/// <returns>A list of robot arms.</returns>
		private IEnumerable<Resource> GetAvailableRobotArms() {
			// Hard-coded name of the left robot arm.
			return new List<Resource> { new RobotArm("RobotArmLeft") };
		}

		/// <summary>
		/// Returns all incubators from machine data service.
		/// </summary>
		/// <returns>A list of incubators.</returns>
		private IEnumerable<Resource> GetAvailableIncubatorResources() {
			var resources = new List<Resource>();
			try {
				var incubators = GetAvailableIncubators();
				foreach (var incubator in incubators) {
					// PositionCount is cast straight to int, so a missing value or one that is not
					// an int throws here, and that exception is not caught below.
					resources.Add(new Incubator(incubator.Name, (int)incubator.GetValue("PositionCount")));
				}
			}
			catch (PalOperationFailedException) {
				// A failed lookup is logged and an empty list is returned, so callers get no
				// resources instead of an exception.
				logger.Warn("No machine object of type IIncubator found.");
			}
			catch (PalResourceNotAvailableException) {
				logger.Warn("No machine object of type IIncubator found.");
			}
			return resources;
		}

		/// <summary>
		/// Gets the list of all overlapping targets
		/// </summary>
		/// <returns>A list of all machine objects that implement the IOverlappingTarget interface</returns>
		/// <remarks>This loses subtype information, for example if a device has string editor slots, then it will
		/// be running the OverlappingSlot script</remarks>
		private IEnumerable<Resource> GetAvailableOverlappingTargetResources() {
			var resources = new List<Resource>();
			try {
				var targets = GetAvailableOverlappingTargets();
				foreach (var target in targets) {
					// Overlapping targets are modelled as Incubator resources, so any specific
					// target type is lost.
					resources.Add(new Incubator(target.Name, (int)target.GetValue("PositionCount")));
				}
			} catch (PalOperationFailedException) {
				logger.Warn("No machine object of type IOverlappingTarget found.");
			} catch (PalResourceNotAvailableException) {
				logger.Warn("No machine object of type IOverlappingTarget found.");
			}
			return resources;
		}

		/// <summary>
		/// Gets the list of the chromatographs
		/// </summary>
		/// <returns>A list containing a single chromatograph resource</returns>
		private IEnumerable<Resource> GetAvailableChromatographs() {
			// A single chromatograph is always reported, whatever the machine data holds.
			var availableChromatographs = new List<Resource>{new Resource("GC1", ResourceType.Chromatograph)};
			return availableChromatographs;
		}


		/// <summary>
		/// Checks the cache for the existence of a
		/// machine object data with the specified id. If the machine object exists
		/// in the cache, it is returned to the caller. If not, the machine object is not
		/// retrieved from either the machine object cache.
		/// </summary>
		/// <param name="objectId">The id to retrieve.</param>
		/// <param name="machineObject">The machine retrieved. If machine is not cached, machine is null</param>
		/// <returns>True if machine object exists in cache, else false.</returns>
		private bool CheckCache(Guid objectId, out IMachineObjectData machineObject) {
			// The out value is set up front so callers see null whenever this returns false.
			machineObject = null;

			// ask the cache if the necessary state is there
			if (machineObjectDataCache.Contains(objectId)) {
				// if there, set it
				machineObject = machineObjectDataCache.GetMachineObjectData(objectId);
				// The cache is checked and then read in two steps, so concurrent access relies on
				// the cache not losing the entry in between.
				return true;
			}
			// if not, return false
			return false;
		}
    }
}
