using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	/// <summary>
	/// Older scheduling contract kept for compatibility; new code should use
	/// IPalPlusSchedulerService instead.
	/// </summary>
	[Obsolete("Use IPalPlusSchedulerService instead")]
	public interface IObsoletePalPlusDriverService
	{
		/// <summary>
		/// Get method configuration parameter values.
		/// </summary>
		/// <returns>The method parameter values, typically used for reading the values menu an update.</returns>
		ParameterCollection GetConfiguration();
		/// <summary>
		/// Counterpart of GetConfiguration; pass back the collection read from it after updating
		/// values.
		/// </summary>
		void SetConfiguration(ParameterCollection configuration);

		/// <summary>
		/// Add a script for a specific method
		/// </summary>
		/// <param name="methodName">The name of the method to add or update the script for.</param>
		/// <param name="script">The method script.</param>
		void AddMethodScript(string methodName, string script);

		/// <summary>
		/// Remove a script for a specific method
		/// </summary>
		/// <param name="methodName">The name of the method to remove the script for.</param>
		void RemoveMethodScript(string methodName);

		/// <summary>
		/// Get a list of method names.
		/// </summary>
		/// <returns>An enumerable list of methods available for scheduling.</returns>
		IEnumerable<string> GetMethodNames();

		/// <summary>
		/// Set the method parameters to validate in the PalPlus instance before queueing the method for run.
		/// </summary>
		/// <param name="methodName">The name of the method to set the parameters for.</param>
		/// <param name="methodParameters">The parameter collection pertaining to a method.</param>
		/// <remarks>These parameters are the ones the validation checking which must be done on each schedule 
		/// request from a PalPlus client so it must contain only the job parameters to schedule with the driver.</remarks>
		void SetMethodParameters(string methodName, ParameterCollection methodParameters);

		/// <summary>
		/// Get the parameters of a method.
		/// </summary>
		/// <param name="methodName">The name of the method to get the parameters for.</param>
		/// <returns>A parameter collection.</returns>
		ParameterCollection GetMethodParameters(string methodName);

		/// <summary>
		/// Get method definition
		/// </summary>
		/// <param name="methodName">The name of the method to get the definition for.</param>
		/// <returns>A definition of the method (loaded from the script file if necessary)</returns>
		IMethodDefinition GetMethodDefinition(string methodName);

		/// <summary>
		/// Get the method definition
		/// </summary>
		/// <param name="methodName">The name of the method to get the definition for.</param>
		/// <param name="script">Some part of the script, it must contain exactly one function all.</param>
		/// <returns>A definition of the method</returns>
		IMethodDefinition GetMethodDefinition(string methodName, string script);

		/// <summary>
		/// Validates that a method is still valid
		/// </summary>
		/// <param name="methodName">A method to validate.</param>
		/// <returns>One or more validation messages.</returns>
		IEnumerable<IValidationMessage> ValidateMethod(string methodName);

		/// <summary>
		/// Validates that a method is still valid
		/// </summary>
		/// <param name="methodName">A method to validate.</param>
		/// <param name="validationParameters">Parameterst the methods validate each other with.</param>
		/// <returns>One or more validation messages.</returns>
		IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName, ParameterCollection validationParameters);

		/// <summary>
		/// Schedule a method for run with given job parameters.
		/// </summary>
		/// <param name="methodName">The name of the method to run.</param>
		/// <param name="displayName">The display name of the sample to use.</param>
		/// <param name="jobParameters">Job parameters pertaining to the method.</param>
		/// <returns>An id to the driver job.</returns>
		string QueueForRun(string methodName, string displayName, ParameterCollection jobParameters);

		/// <summary>
		/// Start the driver run of a queue.
		/// </summary>
		/// <returns>A list of samples scheduled for the run(s) charged by the driver.</returns>
		IEnumerable<string> StartRun();

		/// <summary>
		/// Abort a run currently charged by the driver
		/// </summary>
		void AbortRun();

		/// <summary>
		/// When the driver has control on the runqueue... see sample.hasexclusiveaccess.
		/// Generally, the driver signals this, and arranges for it to be unlocked.
		/// </summary>
		/// <returns>True if we have successfully taken over... They have unlocked it.</returns>
		bool Lock(PalPlusLockType lockType);

		/// <summary>
		/// Have the driver unlock PalPlus.  Typically invoked after a run has completed with all results.
		/// </summary>
		/// <returns>true if we have now unlocked, false if it did not unlock for some reason.</returns>
		bool Unlock();

		/// <summary>
		/// Check if the driver is able to take the lock of a given type.
		/// </summary>
		/// <param name="lockType">The lock type to check if can be taken.</param>
		/// <returns>True if lock is free and driver can take it, false otherwise.</returns>
		bool CanLock(PalPlusLockType lockType);

		/// <summary>
		/// Get if driver has locked the system.
		/// </summary>
		bool IsLocked { get; }

		/// <summary>
		/// Driver changes PalPlus to the accessmode. Used typically to set the driver into help-mode for diagnostics or direct operations.
		/// </summary>
		/// <param name="accessMode">The desired access mode.</param>
		/// <returns>true if PalPlus's accessmode is now that, false if it didnt take.</returns>
		bool SetAccessMode(PalPlusAccessMode accessMode);

		/// <summary>
		/// Driver checks on the state of PalPlus... ok or some other condition.
		/// </summary>
		/// <returns>The state of the driver</returns>
		PalPlusDriverState GetDriverStatus();

		/// <summary>
		/// Returns information about the connected system rather than about any single method or
		/// run.
		/// </summary>
		ISystemInformation GetSystemInformation();

		/// <summary>
		/// Use to check why driver is not changing state.
		/// </summary>
		/// <returns>A string with the state message.</returns>
		string GetStatusMessage();
	}
}
