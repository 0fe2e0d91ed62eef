using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides access to remote procedure calls on the machine.
	/// </summary>
	/// <remarks>
	///    To simplify exception handling of the remote calls, the remote exceptions are translated to local exceptions. For the local application
	///    layer, the machine layer is assumed to throw the same exceptions as the local algorithmic functions. No context of the user is changed by
	///    machine preparation or termination functions.
	/// </remarks>
	public interface IMachineLayerAccess
	{
		/// <summary>
		///    Gets the data cache for machine objects
		/// </summary>
		IMachineDataService DataService { get; }

		/// <summary>
		///    Gets the machine object cache
		/// </summary>
		MachineObjectDataCache MachineObjectCache { get; }

		/// <summary>
		///    Clears the machine layer access's machine object cache.
		/// </summary>
		void ClearCache();

		/// <summary>
		/// Returns the timing resources that the scheduler may allocate, such as robot, incubator
		/// or GC positions. The incubator and overlapping-target queries below return machine
		/// object data instead, so their results cannot be used where timing resources are expected
		/// without a conversion step. Because the machine object cache can be cleared through
		/// ClearCache, callers should not assume that repeated calls return identical instances.
		/// The remote exceptions are translated to local exceptions for callers, as the interface
		/// remarks state, so handling code can treat the machine layer like the local algorithmic
		/// functions.
		/// </summary>
		IEnumerable<Telbezo.Palplus.SampleLibrary.TimingInformation.Resource> GetAvailableResources();

		/// <summary>
		/// Gets the names of all available incubator machine objects.
		/// </summary>
		IEnumerable<IMachineObjectData> GetAvailableIncubators();

		/// <summary>
		/// Gets the names of all available overlapping targets machine objects.
		/// </summary>
		IEnumerable<IMachineObjectData> GetAvailableOverlappingTargets();

		/// <summary>
		///    Finds the specified object and returns its instance data
		/// </summary>
		IMachineObjectData GetMachineObject(MachineObjectReference machineObjectReference);

		/// <summary>
		/// Gets Machine Object from a certain type using the given parameters
		/// </summary>
		/// <param name="descriptionReference">The type of the machine object you want to get</param>
		/// <param name="parameterFragment">The parameters defining the machine you want to get</param>
		/// <param name="recurse">Specifies if the search for a machine object should be recursive or not</param>
		IEnumerable<IMachineObjectData> GetMachineObjects(MachineObjectReference descriptionReference, ParameterFragment parameterFragment, bool recurse);

		/// <summary>
		/// Gets the path hierarchy of the given machine object.
		/// </summary>
		IEnumerable<string> GetMachineObjectPath(MachineObjectReference reference);

		/// <summary>
		///    Gets the machine object description meta information.
		/// </summary>
		IMachineObjectDescriptionData GetMachineObjectDescription(string descriptionName);

		/// <summary>
		///    Gets the activity description meta information.
		/// </summary>
		IActivityDescriptionData GetActivityDescription(string activityName);

		/// <summary>
		///    Starts an activity session in the machine layer. The resource and the session's name are defined by parameters. The call reauires a valid
		///    environment context.
		/// </summary>
		/// <exception cref="FrameworkApiException">
		///    A communication faults has occured.
		/// </exception>
		/// <exception cref="ActivityException">An exception other than communication error has occured.</exception>
		IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName);

		/// <summary>
		///    Aborts an ongoing activity session.
		/// </summary>
		/// <exception cref="FrameworkApiException">
		///    A communication faults has occured.
		/// </exception>
		/// <exception cref="ActivityException">An exception other than communication error has occured.</exception>
		void AbortActivity(Guid clientId);
	}
}
