using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Telbezo.Palplus.PalPlusApi;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.JobExecution;
using NLog;

namespace Telbezo.Palplus.Scheduler.Local {
	/// <summary>
	/// Interface that provides access to script descriptions on the PaL Sample scheduler.
	/// </summary>
	public sealed class LocalScriptStorageService : IScriptStorageService, IService {
		/// <summary>
		/// The logger name is the full type name, so logging rules written for this namespace also
		/// match this class.
		/// </summary>
		private static readonly Logger logger = LogManager.GetLogger(typeof(LocalScriptStorageService).FullName);
		
		public LocalScriptStorageService() {
			// This sets up permanent storage according to the current settings. However, this does not get initialized
			// until someone calls StorageServer.Instance for the first time. Therefore, finalize it right now so that
			// any performance hit from being initialized is done now instead of at some random point later.
			var throwaway = StorageServer.Instance;
		}

		/// <summary>
		/// Returns all script names which are stored in the scheduler.
		/// Thread safe.
		/// </summary>
		/// <returns>List of all script names stored in scheduler.</returns>
		public IEnumerable<string> AllStoredScriptNames {
			// Each read asks the storage server again, so two enumerations can return different
			// names if scripts were imported or deleted in between.
			get { return StorageServer.Instance.GetScriptNames(); }
		}

		#region Implementation of IScriptStorageService

		/// <summary>Determines whether a specific script exists.</summary>
		/// <returns>true if the script exists; otherwise, false.</returns>
		public bool HasScript(Guid clientId, string scriptName) {
			// Matching is plain string equality on the stored names, and a null or empty name
			// simply gives false here instead of throwing.
			return StorageServer.Instance.GetScriptNames().Contains(scriptName);
		}

		/// <summary>Determines whether a method with the same entry point has already been stored.</summary>
		/// <param name="methodName">Entry point of method to lookup in storage.</param>
		/// <returns>
		/// True if a method with a matching entry point is found, false otherwise.
		/// </returns>
		public bool HasMethod(Guid clientId, string methodName) {
			// Even though this isn't an error, there is no script for a null name and we do not want to compare to null.
			if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }
			
			// The client id is accepted for the interface contract but never passed on, so every
			// client sees the same method storage.
			return StorageServer.Instance.HasMethod(methodName);
		}

		/// <summary>Determines whether a object with the same entry point has already been stored.</summary>
		/// <param name="jobName">Entry point of object to lookup in storage.</param>
		/// <returns>
		/// True if a object with a matching entry point is found, false otherwise.
		/// </returns>
		public bool HasJob(Guid clientId, string jobName) {
			// An empty name is rejected before reaching storage, matching the rule used for
			// methods.
			if (string.IsNullOrEmpty(jobName)) { throw new ArgumentException("jobName"); }
			
			return StorageServer.Instance.HasJob(jobName);
		}

		/// <summary>
		/// Determines if the script for the specified clientId and script name can be successfully
		/// deleted by the client.
		/// </summary>
		/// <param name="clientId">Identifier of the client requesting the delete.</param>
		/// <param name="scriptName">Name of the script to be deleted.</param>
		/// <returns>True if the script can be deleted, false otherwise.</returns>
		public bool CanDeleteScript(string clientId, string scriptName) {
			if (clientId == null) { throw new ArgumentNullException("clientId"); }
			if (string.IsNullOrEmpty(scriptName)) { throw new ArgumentException("scriptName"); }

			// The client id is only checked for null and is not forwarded, so whether a script may
			// be deleted does not depend on who asks.
			return StorageServer.Instance.CanDeleteScript(scriptName);
		}

		/// <summary>
		/// Determines if the method with the specified name can be successfully
		/// deleted by the client.
		/// </summary>
		/// <param name="clientId">Identifier of the client requesting the delete.</param>
		/// <param name="methodName">Name of the method script to be deleted.</param>
		/// <returns>True if the method can be deleted, false otherwise.</returns>
		public bool CanDeleteMethod(string clientId, string methodName) {
			if (clientId == null) { throw new ArgumentNullException("clientId"); }
			if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }

			return StorageServer.Instance.CanDeleteMethod(methodName);
		}

		/// <summary>
		/// Determines if the job with the specified name can be successfully deleted by the client.
		/// </summary>
		/// <param name="clientId">Identifier of the client requesting the delete.</param>
		/// <param name="jobName">Name of the job to be deleted.</param>
		/// <returns>True if the job can be deleted, false otherwise.</returns>
		public bool CanDeleteJob(string clientId, string jobName) {
			if (clientId == null) { throw new ArgumentNullException("clientId"); }
			if (string.IsNullOrEmpty(jobName)) { throw new ArgumentException("jobName"); }

			// Only jobs are checked per client, so the client id string must parse as a Guid, and
			// a malformed id throws a FormatException here instead of returning false.
			return StorageServer.Instance.CanDeleteJob(new Guid(clientId), jobName);
		}

		/// <summary>Gets a script by name.</summary>
		/// <param name="scriptName">Name of script.</param>
		/// <returns>Script description of script with the specified name.</returns>
		/// <exception cref='ArgumentException'>Thrown if scriptName is null or string.Empty.</exception>
		/// <exception cref='ScriptNotFoundException'>Thrown if the script can not be found in the script storage.</exception>
		public ScriptDescription GetScript(string scriptName) {
			if (string.IsNullOrEmpty(scriptName)) { throw new ArgumentException("scriptName"); }
			
			return StorageServer.Instance.GetScript(scriptName);
		}

		/// <summary>Creates a new method in storage.</summary>
		/// <param name="scriptName">Name of script.</param>
		/// <param name="methodName">Entry point of method to create.</param>
		/// <exception cref="ArgumentException">
		/// Thrown if scriptName is null or string.Empty or if methodEntryPoint is null or
		/// string.Empty.
		/// </exception>
		public void CreateMethod(string scriptName, string methodName) {
            if (string.IsNullOrEmpty(scriptName)) { throw new ArgumentException("scriptName"); }
            if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }
			
			StorageServer.Instance.CreateMethod(scriptName, methodName);
		}

		/// <summary>Makes a copy of a method.</summary>
		/// <param name="sourceMethodName">Source name of method.</param>
		/// <param name="destinationMethodName">Destination name for method.</param>
		/// <exception cref="ArgumentException">
		/// Thrown if sourceMethodName is null or sourceMethodName is string.Empty or if
		/// destinationMethodName is null or destinationMethodName is string.Empty.
		/// </exception>
		public void CopyMethod(string sourceMethodName, string destinationMethodName) {
			if (string.IsNullOrEmpty(sourceMethodName)) { throw new ArgumentException("sourceMethodName"); }
            if (string.IsNullOrEmpty(destinationMethodName)) { throw new ArgumentException("destinationMethodName"); }
			
			StorageServer.Instance.CopyMethod(sourceMethodName, destinationMethodName);
		}

		/// <summary>Gets a method by name.</summary>
		/// <param name="methodName">Name of stored method.</param>
		/// <returns>Method description of method with the specified name.</returns>
		/// <exception cref="ArgumentException">
		/// Thrown if methodEntryPoint is null or methodEntryPoint is string.Empty.
		/// </exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the method can not be found in the script storage.
		/// </exception>
		public MethodDescription GetMethod(string methodName) {
			if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }
			
			return StorageServer.Instance.GetMethod(methodName);
		}

		/// <summary>Saves the method.</summary>
		/// <param name="methodDescription">Description of method to save.</param>
		/// <exception cref="ArgumentException">Thrown if methodDescription is null.</exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the method can not be found in the script storage.
		/// </exception>
		public void SaveMethod(MethodDescription methodDescription) {
			if (methodDescription == null) { throw new ArgumentNullException("methodDescription"); }
			
			// The method is stored under its script's display name, so a description without a
			// script description throws a NullReferenceException here before storage is touched.
			StorageServer.Instance.SaveMethod(methodDescription.Name, methodDescription.ScriptDescription.DisplayName, methodDescription.Parameters);
		}

		/// <summary>Creates a new job in storage.</summary>
		/// <param name="methodName">Name of method.</param>
		/// <param name="jobName">Name for job to be created..</param>
		/// <exception cref="ArgumentException">
		/// Thrown if methodEntryPoint is null or string.Empty or if jobEntryPoint is null or string.Empty.
		/// </exception>
		public void CreateJob(string methodName, string jobName) {
            if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }
            if (string.IsNullOrEmpty(jobName)) { throw new ArgumentException("jobName"); }
			
			StorageServer.Instance.CreateJob(methodName, jobName);
		}

		
		/// <summary>Gets a job by name.</summary>
		/// <param name="jobName">Name of job.</param>
		/// <returns>Job description of job with the specified name.</returns>
		/// <exception cref="ArgumentException">Thrown if jobEntryPoint is null or jobEntryPoint is string.Empty.</exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the job can not be found in the script storage.
		/// </exception>
		public JobDescription GetJob(string jobName) {
			if (string.IsNullOrEmpty(jobName)) { throw new ArgumentException("jobName"); }
			
			return StorageServer.Instance.GetJob(jobName);
		}

		
		/// <summary>
		/// Moves the specified job to the desired index in the job queue.
		/// </summary>
		/// <param name="jobName">Name of job to be moved.</param>
		/// <param name="desiredIndex">Desired index for job.</param>
		public void MoveJob(string jobName, int desiredIndex) {
			// The queue is copied into a list so it can be edited in place and written back as a
			// whole.
			var queue = GetJobQueue().ToList();

			// A job that is not queued leaves the queue unchanged and is not added.
			if (queue.Contains(jobName)) {
				// Removing first shifts later entries down one place, so the index is counted in
				// the queue without this job. For example, moving "B" in [A, B, C] to index 2
				// gives [A, C, B].
				queue.Remove(jobName);
				// The index must lie between 0 and the queue length minus one, or Insert throws
				// ArgumentOutOfRangeException and the stored queue stays as it was.
				queue.Insert(desiredIndex, jobName);

				// The whole reordered queue replaces the stored one in a single call.
				StorageServer.Instance.SetJobQueue(queue);
			}
		}

		/// <summary>Saves the specified job to Storage.</summary>
		/// <param name="jobDescription">Description of job to save.</param>
		/// <exception cref="ArgumentException">Thrown if jobDescription is null.</exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the job can not be found in the script storage.
		/// </exception>
		public void SaveJob(JobDescription jobDescription) {
			if (jobDescription == null) { throw new ArgumentNullException("jobDescription"); }
			
			StorageServer.Instance.SaveJob(jobDescription);
		}

		/// <summary>Deletes a job from storage.</summary>
		/// <param name="jobName">Name of job to be deleted.</param>
		/// <exception cref="ArgumentException">Thrown if jobEntryPoint is null or jobEntryPoint is string.Empty.</exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the job can not be found in the script storage.
		/// </exception>
		/// <remarks>No exception is thrown if the job doesn't exist.  It simply ignores the request.</remarks>
		public void DeleteJob(string jobName) {
			if (string.IsNullOrEmpty(jobName)) { throw new ArgumentException("jobName"); }
			
			StorageServer.Instance.DeleteJob(jobName);
		}

		/// <summary>Deletes a method from storage.</summary>
		/// <param name="methodName">Name of method to be deleted.</param>
		/// <exception cref="ArgumentException">
		/// Thrown if methodEntryPoint is null or methodEntryPoint is string.Empty.
		/// </exception>
		/// <exception cref="ScriptNotFoundException">
		/// Thrown if the method can not be found in the script storage.
		/// </exception>
		/// <remarks>No exception is thrown if the method doesn't exist.  It simply ignores the request.</remarks>
		public void DeleteMethod(string methodName) {
			if (string.IsNullOrEmpty(methodName)) { throw new ArgumentException("methodName"); }
			
			StorageServer.Instance.DeleteMethod(methodName);
		}
		
		/// <summary>Returns all script names which are stored in the scheduler.</summary>
		/// <returns>List of all script names stored in scheduler.</returns>
		public IEnumerable<string> GetAllStoredScriptNames() { return AllStoredScriptNames; }

		/// <summary>
		/// Returns all method names which are stored in the script storage.
		/// </summary>
		/// <returns>
		/// List of all method names stored in the script storage.
		/// </returns>
		public IEnumerable<string> GetAllStoredMethodNames() {
			return StorageServer.Instance.GetMethodNames();
		}

		/// <summary>
		/// Returns all job names which are stored in the job scheduler.
		/// </summary>
		/// <returns>
		/// Names of all jobs stored in the job scheduler.
		/// </returns>
		public IEnumerable<string> GetAllStoredJobNames() {
			return StorageServer.Instance.GetJobNames();
		}


		/// <summary>
		/// Gets all job names in the job queue.
		/// </summary>
		/// <returns>
		/// List of job names sorted in the expected execution order.
		/// </returns>
		public IEnumerable<string> GetJobQueue() {
			return StorageServer.Instance.GetJobQueue();
		}

		/// <summary>
		/// Returns a list of all the <c>.bin</c> files found on the USB drive.
		/// </summary>
		/// <returns>A list of <c>.bin</c> filenames or an empty list if no USB-drive is present.</returns>
		public IEnumerable<string> GetScriptFilesOnUsbDisk() {
			return StorageServer.Instance.GetScriptFilesOnUsbDisk();
		}

		/// <summary>
		/// Imports a script script binary file into the storage directory and adds it to the storage file list. There
		/// must not be an existing script script with the same name as in <paramref name="fileName"/>.
		/// </summary>
		/// <param name="fileName">The name of the file to import which includes the full path.</param>
		public void ImportScriptFile(string fileName) {
			// The file name is passed on without checks, so empty or duplicate names are handled,
			// or rejected, by the storage server.
			StorageServer.Instance.ImportScriptFile(fileName);
		}

		/// <summary>
		/// Marks this script for deletion but will wait for any and all jobs using the script to complete or be aborted.
		/// Nothing should ever use the script again after the first call to this.
		/// </summary>
		/// <param name="scriptName">The name of the script to be deleted.</param>
		public void DeleteScript(string scriptName) {
			// The script name is passed on without a null or empty check.
			StorageServer.Instance.DeleteScript(scriptName);
		}

		/// <summary>
		/// Makes a copy of a job.
		/// </summary>
		/// <param name="sourceJobName">Source name of job.</param>
		/// <param name="destinationJobName">Destination name for job.</param>
		/// <exception cref="ArgumentException">
		/// Thrown if sourceJobName is null or sourceJobName is string.Empty or if destinationJobName
		/// is null or destinationJobName is string.Empty.
		/// </exception>
		public void CopyJob(string sourceJobName, string destinationJobName) {
			if (string.IsNullOrEmpty(sourceJobName)) { throw new ArgumentException("sourceJobName"); }
			if (string.IsNullOrEmpty(destinationJobName)) { throw new ArgumentException("destinationJobName"); }

			StorageServer.Instance.CopyJob(sourceJobName, destinationJobName);
		}

		/// <summary>
		/// A null queue is rejected here so that storage is never asked to replace the queue with
		/// nothing.
		/// </summary>
		private void SetJobQueue(IEnumerable<string> jobQueue) {
			if (jobQueue == null) { throw new ArgumentNullException("jobQueue"); }
			StorageServer.Instance.SetJobQueue(jobQueue);
		}
		#endregion
	}
}
