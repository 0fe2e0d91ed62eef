namespace Telbezo.Palplus.Scheduler {
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.Scheduler.JobExecution;
    using Telbezo.Palplus.PalPlusApi;
    
    
    /// <summary>
    /// Manages stored scripts, methods and jobs. The Has methods take the client id as a Guid,
    /// while the CanDelete methods take it as a string.
    /// </summary>
    public interface IScriptStorageService : IService {
        
        /// <summary>
        /// Checks whether a script with this name is stored.
        /// </summary>
        bool HasScript(Guid clientId, string scriptName);
        
        /// <summary>
        /// Checks if a method exists.
        /// </summary>
        /// <param name="clientId">Client id of the caller.</param>
        /// <param name="methodName">Method name.</param>
        bool HasMethod(Guid clientId, string methodName);
        
        /// <summary>
        /// Checks if a Job exists.
        /// </summary>
        /// <param name="clientId">Client id of the caller.</param>
        /// <param name="jobName">Job name.</param>
        bool HasJob(Guid clientId, string jobName);
        
        /// <summary>
        /// Checks whether this client may delete the script.
        /// </summary>
        bool CanDeleteScript(string clientId, string scriptName);
        
        /// <summary>
        /// Checks if a method can be deleted.
        /// </summary>
        /// <param name="clientId">Client id of the caller.</param>
        /// <param name="methodName">Method name.</param>
        bool CanDeleteMethod(string clientId, string methodName);
        
        /// <summary>
        /// Checks if a job can be deleted.
        /// </summary>
        /// <param name="clientId">Client id of the caller.</param>
        /// <param name="jobName">Job name.</param>
        bool CanDeleteJob(string clientId, string jobName);
        
        /// <summary>
        /// Loads a stored script by name.
        /// </summary>
        ScriptDescription GetScript(string scriptName);
        
        /// <summary>
        /// Loads a stored method by name.
        /// </summary>
        MethodDescription GetMethod(string methodName);
        
        /// <summary>
        /// Gets all stored scripts.
        /// </summary>
        IEnumerable<string> GetAllStoredScriptNames();

        /// <summary>
        /// Names of all stored methods.
        /// </summary>
        IEnumerable<string> GetAllStoredMethodNames();
        
        /// <summary>
        /// Names of all stored jobs.
        /// </summary>
        IEnumerable<string> GetAllStoredJobNames();
        
        /// <summary>
        /// Creates a method that is based on the named script.
        /// </summary>
        void CreateMethod (string scriptName, string methodName);
        
        /// <summary>
        /// Copies a method under a new name.
        /// </summary>
        void CopyMethod (string sourceMethodName, string destinationMethodName);
        
        /// <summary>
        /// Stores the method described by methodDescription.
        /// </summary>
        void SaveMethod (MethodDescription methodDescription);
        
        /// <summary>
        /// Deletes a method by name.
        /// </summary>
        void DeleteMethod (string methodName);
        
        /// <summary>
        /// Creates a job that is based on the named method.
        /// </summary>
        void CreateJob (string methodName, string jobName);
        
        /// <summary>
        /// Loads a stored job by name.
        /// </summary>
        JobDescription GetJob (string jobName);
        
        /// <summary>
        /// Moves a job to the given position in the job queue.
        /// </summary>
        void MoveJob (string jobName, int desiredIndex);
        
        /// <summary>
        /// Stores the job described by jobDescription.
        /// </summary>
        void SaveJob (JobDescription jobDescription);
        
        /// <summary>
        /// Deletes a job by name.
        /// </summary>
        void DeleteJob (string jobName);
        
        /// <summary>
        /// Copies a job under a new name.
        /// </summary>
        void CopyJob (string sourceJobName, string destinationJobName);
        
        /// <summary>
        /// Returns job names in queue order.
        /// </summary>
        IEnumerable<string> GetJobQueue();
        
        /// <summary>
        /// Gets all scripts on a mounted USB stick.
        /// </summary>
        IEnumerable<string> GetScriptFilesOnUsbDisk();
        
        /// <summary>
        /// Imports a script file, as listed by GetScriptFilesOnUsbDisk.
        /// </summary>
        void ImportScriptFile (string fileName);
        
        /// <summary>
        /// Deletes a script by name.
        /// </summary>
        void DeleteScript (string scriptName);
    }
}
