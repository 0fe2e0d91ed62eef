/*
 * Keeps scripts, methods, jobs and a job queue as text files behind IScriptStore instances, and
 * imports scripts from a read-only USB folder. Scripts are .xml files under the root path's
 * PALscripts folder, while methods (.pmx), jobs (.job) and the queue (.list) share the
 * MethodStorage folder and are told apart only by extension. Method keys have the form
 * "methodName.scriptName" and job keys the form "jobName.methodName"; the segment before the first
 * dot is the bare name used for existence checks, and the next segment names the dependency.
 * Methods are built from a script description, jobs from the sample parameter descriptions of a
 * method's script, and SaveJob also adds each saved job's key to the queue. Methods are serialized
 * through MethodDescription.ToXml, and jobs and the queue through PalPlusDataContractSerializer.
 */
namespace Telbezo.Palplus.Scheduler.JobExecution
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Xml.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi.Serialization;
    using Telbezo.Palplus.Scheduler.Implementation;
	using NLog;

	/// <summary>
	/// Class which holds scripts and methods. Also handles storing methods persistet in file system.
	/// </summary>
	internal class StorageServer
	{
		/// <summary>
		/// Folder, where scriptfiles of USB flashdrive are stored.
		/// </summary>
		private const string scriptfileSourceFolder = "USBDisk\\Scripts";
		/// <summary>
		/// Created lazily by Instance and shared by its callers; the public constructor can still
		/// build further instances over the same folders.
		/// </summary>
		private static StorageServer instance;
		private readonly IScriptStore scriptStore;

		private readonly IScriptStore methodStore;
		private readonly IScriptStore jobStore;

		/// <summary>
		/// The whole queue lives in one entry named "JobQueue", so every read and write goes
		/// through that single file.
		/// </summary>
		private readonly IScriptStore jobQueueStore;

		/// <summary>
		/// Only GetFileNames, Load and Copy are usable on this store; its Save and Delete throw
		/// NotSupportedException.
		/// </summary>
		private readonly IScriptStore usbDiskStore;

		private readonly string methodStorageDirectory =
			Path.Combine(Telbezo.Palplus.Base.AppEnvironment.ObjectDataStorePath, "MethodStorage");
		private readonly string scriptStorageDirectory =
			Path.Combine(Telbezo.Palplus.Base.AppEnvironment.RootPath, "PALscripts");

		private static readonly Logger logger = LogManager.GetLogger(typeof(StorageServer).FullName);

		/// <summary>
		/// Guards only the lazy creation of the singleton; the store calls in this class are not
		/// made under this lock.
		/// </summary>
		static readonly object syncObject = new object();

		public StorageServer()
		{
			this.scriptStore = new StorageAccess(this.scriptStorageDirectory, ".xml");
			this.methodStore = new StorageAccess(this.methodStorageDirectory, ".pmx");
			// Shares its folder with methodStore and jobQueueStore, so "Mix.Water.pmx" and
			// "Run1.Mix.job" can sit side by side and each store lists only its own extension.
			this.jobStore = new StorageAccess(this.methodStorageDirectory, ".job");
			this.jobQueueStore = new StorageAccess(this.methodStorageDirectory, ".list");
			this.usbDiskStore = new UsbStorageAccess(scriptfileSourceFolder, ".xml");
		}
		public static StorageServer Instance
		{
			get
			{
				// Checking and creating inside the lock means concurrent first callers all receive
				// the same instance.
				lock (syncObject)
				{
					if (instance == null) instance = new StorageServer();
				}

				return instance;
			}
		}

		/// <summary>
		/// These names are the keys that GetScript, CreateMethod and DeleteScript accept.
		/// </summary>
		public IEnumerable<string> GetScriptNames()
		{
			return this.scriptStore.GetFileNames();
		}

		#region Methods

		/// <summary>
		/// Returns all availalbe methods.
		/// </summary>
		/// <returns>All available methods.</returns>
		public IEnumerable<string> GetMethodNames()
		{
			return this.GetMethodNames(true);
		}

		public bool HasMethod(string methodName)
		{
			// Only the text before the first dot is compared, so "Mix", "Mix.Water" and
			// "Mix.Other" all match a stored "Mix.Water". The comparison is case-sensitive.
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");

			string[] splittedMethodname = methodName.Split('.');
			string actualMethodname = string.Empty;

			if (splittedMethodname.Any())
			{
				actualMethodname = splittedMethodname[0];
			}

			return StorageServer
						  .Instance
						  .GetMethodNames(false)
						  .Contains(actualMethodname);
		}

		/// <summary>
		/// Returns the method names.
		/// </summary>
		/// <returns>Returns all available method names</returns>
		public IEnumerable<string> GetMethodNames(bool containsScriptNames)
		{
			// With true the full keys are returned, e.g. "Mix.Water"; with false only the bare
			// names, e.g. "Mix".
			List<string> methodName = new List<string>();

			if (containsScriptNames)
			{
				methodName.AddRange(this.methodStore.GetFileNames());
			}
			else
			{
				foreach (string completeId in this.methodStore.GetFileNames())
				{
					string[] nameId = completeId.Split('.');
					// Keys without a dot are left out of the bare-name list but still appear in
					// the full list.
					if (nameId.Count() > 1)
					{
						methodName.Add(nameId[0]);
					}
				}
			}

			return methodName;
		}

		/// <summary>
		/// Returns all available jobs.
		/// </summary>
		/// <returns>All available jobs.</returns>
		public IEnumerable<string> GetJobNames()
		{
			return this.GetJobNames(true);
		}
		/// <summary>
		/// Uses the same scheme as GetMethodNames: true returns keys such as "Run1.Mix" and false
		/// returns bare names such as "Run1".
		/// </summary>
		public IEnumerable<string> GetJobNames(bool containsMethodNames)
		{
			List<string> jobNames = new List<string>();

			if (containsMethodNames)
			{
				jobNames.AddRange(this.jobStore.GetFileNames());
			}
			else
			{
				foreach (string completeId in this.jobStore.GetFileNames())
				{
					string[] nameId = completeId.Split('.');
					if (nameId.Count() > 1 )
					{
						jobNames.Add(nameId[0]);
					}
				}
			}

			return jobNames;
		}

		public bool HasJob(string jobName)
		{
			// Like HasMethod, this reduces the argument to its first segment and compares it
			// case-sensitively against the bare job names.
			if (String.IsNullOrEmpty(jobName)) throw new ArgumentException("jobName");

			string[] splittedJobname = jobName.Split('.');
			string actualMethodname = string.Empty;

			if (splittedJobname.Any())
			{
				actualMethodname = splittedJobname[0];
			}

			return this.GetJobNames(false).Contains(actualMethodname);
		}

		public bool CanDeleteScript(string scriptName)
		{
			// Each method key's second segment names the script it uses, compared without regard
			// to case. With methods "Mix.Water" and "Heat.Oil", CanDeleteScript("water") returns
			// false and CanDeleteScript("Salt") returns true.
			if (String.IsNullOrEmpty(scriptName)) throw new ArgumentException("scriptName");

			foreach (string completeId in methodStore.GetFileNames().ToArray())
			{
				//completeId contains methodName + scriptname e.g. Processname.Script
				string usedScriptName = completeId.Split('.')[1];
				if (usedScriptName.Equals(scriptName, StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}
			}

			return true;
		}

		public bool CanDeleteMethod(string methodName)
		{
			// Job keys store the bare method name as their second segment, because CreateJob and
			// GetJob use the first segment only. So this expects a bare name: "Run1.Mix" blocks
			// "Mix".
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");

			foreach (string completeId in jobStore.GetFileNames().ToArray())
			{
				//completeId contains jobName + methodName e.g. Jobname.Method
				string usedMethodName = completeId.Split('.')[1];
				if (usedMethodName.Equals(methodName, StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}
			}

			return true;
		}

		public bool CanDeleteJob(Guid clientId, string jobName)
		{
			// Queue entries are full job keys such as "Run1.Mix", so only a full key can match. A
			// job saved through SaveJob stays queued, and this returns false for it until
			// DeleteJob or SetJobQueue removes it.
			if (String.IsNullOrEmpty(jobName)) throw new ArgumentException("jobName");

			foreach (string currentJob in this.GetJobQueue())
			{
				if (currentJob.Equals(jobName, StringComparison.InvariantCultureIgnoreCase))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Gets the script description.
		/// </summary>
		/// <param name="scriptName">Name of the script.</param>
		/// <returns>Script description.</returns>
		public ScriptDescription GetScript(string scriptName)
		{
			// XDocument.Parse throws XmlException on malformed text before FromXDocument is
			// reached.
			ScriptDescription foundScriptDescription =
				ScriptDescription.FromXDocument(
					XDocument.Parse(this.scriptStore.Load(scriptName)), scriptName);
			return foundScriptDescription;
		}

		public void SaveMethod(string methodName, string scriptName,
			IEnumerable<IParameter> methodParameters)
		{
			if (methodParameters == null) throw new ArgumentNullException("methodParameters");
			if (string.IsNullOrEmpty(methodName)) throw new ArgumentNullException("methodName");

			// Loads the existing method so the given parameters are applied on top of its stored
			// values; a missing method makes the load fail before anything is written.
			MethodDescription method =
				this.GetMethod(methodName + "." + scriptName);

			using (MemoryStream writeStream = new MemoryStream())
			{
				foreach (IParameter parameter in methodParameters)
				{
					method.SetParameter(parameter);
				}

				MethodDescription.ToXml(writeStream, method);

				// ToXml leaves the stream position at the end, so it must be rewound or the reader
				// would return an empty string.
				writeStream.Seek(0, SeekOrigin.Begin);

				using (StreamReader sr = new StreamReader(writeStream))
				{
					string content = sr.ReadToEnd();
					// The key is rebuilt from the deserialized method's name and its script's
					// DisplayName, not from the arguments.
					this.methodStore.Save(method.Name + "."
						+ method.ScriptDescription.DisplayName, content);
				}
			}
		}

		public void CreateMethod(string scriptName, string methodName)
		{
			if (String.IsNullOrEmpty(scriptName)) throw new ArgumentException("scriptName");
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");
			StorageServer.logger.Debug(string.Format("CreateMethod(..)"));

			// The script name must match a stored script key exactly, including case.
			if (!this.scriptStore.GetFileNames().Contains(scriptName))
			{
				throw new PalInvalidResourceException(
					string.Format("script {0} not available.", scriptName));
			}

			// Bare method names are unique across all scripts. An existing "Mix.Water" makes
			// CreateMethod("Oil", "Mix") fail.
			if (this.methodStore.GetFileNames().Select(p => p.Split('.').ElementAt(0)).Contains(methodName))
			{
				throw new PalOperationFailedException(
					string.Format("Method {0} already exists.", methodName));
			}

			ScriptDescription selectedScript = this.GetScript(scriptName);
			using (MemoryStream writeStream = new MemoryStream())
			{
				MethodDescription.ToXml(writeStream, new MethodDescription(selectedScript, methodName));

				writeStream.Seek(0, SeekOrigin.Begin);

				using (StreamReader sr = new StreamReader(writeStream))
				{
					string name = sr.ReadToEnd();
					this.methodStore.Save(methodName + "."
						+ scriptName, name);
				}
			}
		}

		public void CopyMethod(string sourceMethodName, string destinationMethodName)
		{
			if (String.IsNullOrEmpty(sourceMethodName)) throw new ArgumentException("sourceMethodName");
			if (String.IsNullOrEmpty(destinationMethodName)) throw new ArgumentException("destinationMethodName");

			StorageServer.logger.Debug("CopyMethod(..)");

			// The source must be a full key: it is loaded as given, and ElementAt(1) throws when
			// the name has no dot.
			using (MemoryStream stream =
				new MemoryStream(Encoding.UTF8.GetBytes(this.methodStore.Load(sourceMethodName))))
			{
				stream.Seek(0, SeekOrigin.Begin);

				string scriptName =
					sourceMethodName.Split('.').ElementAt(1);

				MethodDescription description =
					MethodDescription.FromXmlStream(stream, scriptName);
				// Unlike CreateMethod, the new bare name is not checked against existing methods
				// here.
				description.Name = destinationMethodName;

				this.SaveMethodDescription(description);
			}
		}

		private void SaveMethodDescription(MethodDescription methodDescription)
		{
			if (methodDescription == null) throw new ArgumentNullException("methodDescription");

			// Writes under Name.ScriptDescription.Name, so the copy keeps its source's script,
			// e.g. copying "Mix.Water" to "Mix2" yields "Mix2.Water".
			using (MemoryStream stream = new MemoryStream())
			{
				MethodDescription.ToXml(stream, methodDescription);

				stream.Seek(0, SeekOrigin.Begin);

				using (StreamReader sr = new StreamReader(stream))
				{
					string content = sr.ReadToEnd();
					this.methodStore.Save(methodDescription.Name + "."
						+ methodDescription.ScriptDescription.Name, content);
				}
			}
		}

		public void DeleteMethod(string methodName)
		{
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");

			// Accepts a bare or a full name; GetFullMethodName resolves a bare name to the first
			// matching stored key.
			this.methodStore.Delete(this.GetFullMethodName(methodName));
		}

		/// <summary>
		/// Gets the method description.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		///<returns>
		/// Method description.
		/// </returns>
		public MethodDescription GetMethod(string methodName)
		{
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");
			string completeMethodName = this.GetFullMethodName(methodName);
			using (MemoryStream stream =
				new MemoryStream(Encoding.UTF8.GetBytes(this.methodStore.Load(completeMethodName))))
			{
				stream.Seek(0, SeekOrigin.Begin);
				// The second segment of the resolved key is the script name, e.g. "Mix.Water"
				// gives "Water".
				string scriptName = completeMethodName.Split('.')[1];
				MethodDescription description =
					MethodDescription.FromXmlStream(stream, scriptName);
				return description;
			}
		}

		internal string GetFullMethodName(string methodName)
		{
			string foundMethodname = methodName;
			// A name containing a dot is returned unchanged without checking that it exists. A
			// bare name resolves to the first stored key whose first segment equals it exactly,
			// e.g. "Mix" to "Mix.Water", and to null when nothing matches.
			if (methodName.Split('.').Count() == 1)
			{
				foundMethodname = this.GetMethodNames().FirstOrDefault(
					p => (p.Split('.').Count() > 1) && p.Split('.')[0].Equals(methodName));
			}

			return foundMethodname;
		}

		#endregion

		#region Jobs

		public void CreateJob(string methodName, string jobName)
		{
			if (String.IsNullOrEmpty(jobName)) throw new ArgumentException("jobName");
			if (String.IsNullOrEmpty(methodName)) throw new ArgumentException("methodName");

			// Requires the full method key, e.g. "Mix.Water"; a bare "Mix" fails here.
			if (!this.methodStore.GetFileNames().Contains(methodName))
			{
				throw new PalInvalidResourceException(string.Format("Method {0} not available.",
					methodName));
			}

			if (this.jobStore.GetFileNames().Select(p => p.Split('.').ElementAt(0)).Contains(jobName))
			{
				throw new PalInvalidResourceException(string.Format("Job {0} already exists.",
					jobName));
			}

			// The job's parameters start as sample values generated from the descriptions of the
			// method's script, so a new job has one default value per described parameter.
			JobDescriptionContainer jobDescriptionContainer =
				new JobDescriptionContainer(this.GetMethod(methodName).ScriptDescription.SampleParameterDescriptions);

			using (MemoryStream writeStream = new MemoryStream())
			{
				List<IParameter> parameters = new List<IParameter>();
				foreach (IParameterDescription description in jobDescriptionContainer.ParameterDescriptions)
				{
					parameters.Add(jobDescriptionContainer.CreateSampleParameter(description));
				}

                // Only the bare method name is kept, so the job is saved as "jobName.Mix" and
                // appended to the queue by SaveJob.
                JobDescription containerWithDefaultValues =
                    new JobDescription(jobName, methodName.Split('.').ElementAt(0), parameters,
                    jobDescriptionContainer.ParameterDescriptions);
				this.SaveJob(containerWithDefaultValues);
			}
		}

        public JobDescription GetJob(string jobName)
        {
            StorageServer.logger.Debug(string.Format("GetJob(..)"));

            JobPersistance description;
            // jobName must be the full job key, e.g. "Run1.Mix", because it is loaded from the
            // store unchanged.
            using (MemoryStream stream =
                new MemoryStream(Encoding.UTF8.GetBytes(this.jobStore.Load(jobName))))
            {
                PalPlusDataContractSerializer serializer =
                   new PalPlusDataContractSerializer("PAL3Job");
                description =
                    serializer.ReadObject<JobPersistance>(stream);
            }

            if (description == null)
            {
                throw new PalInvalidResourceException(string.Format("Job {0} is not available.",
                    jobName));
            }

            StorageServer.logger.Debug(string.Format("JobName: {0}", description.JobName));
            StorageServer.logger.Debug(string.Format("used Method: {0}", description.MethodName));

            JobDescriptionContainer container = null;
            JobContainer parameterContainer = null;
            try
            {
                // Finds the first method whose bare name matches, ignoring case. If none matches,
                // method is null and GetMethod throws an ArgumentException, which the PalException
                // handler does not log.
                string method =
                    this.methodStore.GetFileNames().FirstOrDefault(p => p.Split('.').ElementAt(0).Equals(description.MethodName, StringComparison.InvariantCultureIgnoreCase));

                container = new JobDescriptionContainer(
                        this.GetMethod(method).ScriptDescription.SampleParameterDescriptions);
                parameterContainer = new JobContainer(container);

                foreach (KeyValuePair<string, object> kv in description.JobValues)
                {
                    // Persisted values are turned back into what the container takes: a Quantity
                    // becomes its SI value, a Uri becomes a MachineObjectReference, and anything
                    // else is passed on unchanged.
                    if (kv.Value is Quantity)
                    {
                        parameterContainer.SetValue(kv.Key, ((Quantity)kv.Value).ValueSI);
                    }
                    else
                    {
                        Uri uri = kv.Value as Uri;
                        if (uri != null)
                        {
                            parameterContainer.SetValue(kv.Key, MachineObjectReference.FromAddress(uri));
                        }
                        else
                        {
                            parameterContainer.SetValue(kv.Key, kv.Value);
                        }
                    }
                }
            }
            catch (PalException exception)
            {
                StorageServer.logger.Debug(string.Format("Error while reading method of {0} - \nException: {1} \nStack Trace: {2}", description.JobName, exception.Message,exception.StackTrace));
                // A bare throw rethrows the original exception with its stack trace intact after
                // logging.
                throw;
            }

            // The parameter descriptions come from the method's current script, not from the job
            // file.
            return new JobDescription(
                description.JobName, description.MethodName,
                parameterContainer.Parameters, container.ParameterDescriptions);
        }

		/// <summary>
		/// Saves the job description.
		/// </summary>
		/// <param name="jobDescription">The job description.</param>
		public void SaveJob(JobDescription jobDescription)
		{
			if (jobDescription == null) throw new ArgumentNullException("jobDescription");

			JobPersistance description =
				new JobPersistance
				{
					JobName = jobDescription.JobName,
					MethodName = jobDescription.MethodName,
				};

			Dictionary<string, object> parameterValues = new Dictionary<string, object>();
			foreach (IParameter parameter in jobDescription.SampleParameters)
			{
				// Dictionary.Add throws ArgumentException if two parameters share a name, and in
				// that case nothing is written.
				parameterValues.Add(parameter.Name, parameter.Value);
			}
			description.JobValues = parameterValues;

			string completeJobname =
				jobDescription.JobName + "." + jobDescription.MethodName;

			using (MemoryStream writeStream = new MemoryStream())
			{
				PalPlusDataContractSerializer serializer =
					new PalPlusDataContractSerializer("PAL3Job");
				serializer.WriteObject(writeStream, description);

				writeStream.Seek(0, SeekOrigin.Begin);

				using (StreamReader sr = new StreamReader(writeStream))
				{
					string content = sr.ReadToEnd();
					this.jobStore.Save(completeJobname, content);
				}
			}

			// New keys go to the end of the queue, so the queue keeps first-save order; re-saving
			// a job leaves its position unchanged.
			List<string> queuedItems = this.GetJobQueue().ToList();
			if (! queuedItems.Contains(completeJobname))
			{
				queuedItems.Add(completeJobname);
				this.SetJobQueue(queuedItems);
			}
		}

		public void DeleteJob(string jobName)
		{
			if (String.IsNullOrEmpty(jobName)) throw new ArgumentException("jobName");

			// Expects the full job key; the queue is rewritten even when no entry matched.
			this.jobStore.Delete(jobName);

			List<string> queuedItems = this.GetJobQueue().ToList();
			if (queuedItems.Contains(jobName))
			{
				// Removes every entry that equals the key exactly, including duplicates written
				// through SetJobQueue.
				queuedItems.RemoveAll(p => p.Equals(jobName));
			}

			this.SetJobQueue(queuedItems);
		}

		public IEnumerable<string> GetJobQueue()
		{
			// An empty .list store means no queue has been saved yet; if it holds any file, the
			// "JobQueue" entry is loaded.
			if (!this.jobQueueStore.GetFileNames().Any())
			{
				return new List<string>();
			}

			JobQueuePersistance description;
			using (MemoryStream stream =
				new MemoryStream(Encoding.UTF8.GetBytes(this.jobQueueStore.Load("JobQueue"))))
			{
				PalPlusDataContractSerializer serializer =
				   new PalPlusDataContractSerializer("PAL3JobQueue");

				description = serializer.ReadObject<JobQueuePersistance>(stream);
			}

			// A queue file that deserializes to null is reported as invalid rather than treated as
			// empty.
			if (description == null)
			{
				throw new PalInvalidResourceException(string.Format("JobQueue is not valid."));
			}

			return description.JobQueue;
		}

		public void SetJobQueue(IEnumerable<string> jobQueue)
		{
			if (jobQueue == null) throw new ArgumentNullException("jobQueue");

			JobQueuePersistance description = new JobQueuePersistance();

			// The list is copied once here, and then the whole queue file is replaced.
			description.JobQueue = jobQueue.ToList();

			using (MemoryStream writeStream = new MemoryStream())
			{
				PalPlusDataContractSerializer serializer =
				   new PalPlusDataContractSerializer("PAL3JobQueue");
				serializer.WriteObject(writeStream, description);

				writeStream.Seek(0, SeekOrigin.Begin);

				using (StreamReader sr = new StreamReader(writeStream))
				{
					string content = sr.ReadToEnd();
					this.jobQueueStore.Save("JobQueue", content);
				}
			}
		}

		public void CopyJob(string sourceJobName, string destinationJobName)
		{
			if (String.IsNullOrEmpty(sourceJobName)) throw new ArgumentException("sourceJobName");
			if (String.IsNullOrEmpty(destinationJobName)) throw new ArgumentException("destinationJobName");

			StorageServer.logger.Debug("CopyJob(..)");

            // The source must be a full job key; the copy keeps the source's method and parameter
            // values, and SaveJob stores it as "destination.method" and queues it.
            JobDescription sourceJobDescription =
				this.GetJob(sourceJobName);
            JobDescription destinationJobDescription =
                new JobDescription(destinationJobName,
					sourceJobDescription.MethodName,sourceJobDescription.SampleParameters,
                    sourceJobDescription.SampleParameterDescriptions);

			this.SaveJob(destinationJobDescription);
		}

		#endregion

		#region usbDrive

		public IEnumerable<string> GetScriptFilesOnUsbDisk()
		{
			// The folder path is relative, so it is resolved against the process's current
			// directory.
			return usbDiskStore.GetFileNames();
		}

		public void ImportScriptFile(string fileName)
		{
			// The destination is a full path inside PALscripts, because UsbStorageAccess.Copy uses
			// its destination argument as given.
			string destFile = Path.Combine(this.scriptStorageDirectory, fileName + ".xml");

			try
			{
				// Parsing first means a file that fails validation is never copied; only
				// PalException is logged here, and XmlException from Parse propagates unlogged.
				ScriptDescription.FromXDocument(
					XDocument.Parse(this.usbDiskStore.Load(fileName)), fileName);

				usbDiskStore.Copy(fileName, destFile);
			}
			catch (PalException)
			{
				StorageServer.logger.Debug("Cannot import script file because it is not valid.");
				throw;
			}
		}
		#endregion

		#region Scripts

		public void DeleteScript(string scriptName)
		{
			if (String.IsNullOrEmpty(scriptName)) throw new ArgumentException("scriptName");


			// Methods that reference the script are not checked here; callers use CanDeleteScript
			// for that.
			this.scriptStore.Delete(scriptName);
		}

		#endregion

	}
}
