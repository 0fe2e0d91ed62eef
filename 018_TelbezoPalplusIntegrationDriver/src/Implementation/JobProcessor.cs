namespace Telbezo.Palplus.Integration.Driver.Implementation
{
	using System.Diagnostics.CodeAnalysis;
	using NLog;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using Telbezo.Palplus.Base.Exceptions;
	using Telbezo.Palplus.Scheduler.Implementation;
	using Telbezo.Palplus.SampleLibrary;
	using Telbezo.Palplus.Scheduler;
	using Telbezo.Palplus.Integration.Driver.Scheduled;
	using Telbezo.Palplus.Base;

	/// <summary>
	/// Holds all data for a single job run. Used to do the basic state-management in the IwfDriver.
	/// </summary>
	internal class JobProcessor
	{
		/// <summary>
		/// Raised when the execution of one sample had changed.
		/// </summary>
		public event EventHandler<JobEventArgs> JobUpdated;

		/// <summary>
		/// RaisedWhenIdle
		/// </summary>
		public event EventHandler IdleStateChanged;

		/// <summary>
		/// Attaches the processor to the execution service.
		/// </summary>
		/// <param name="executionService">
		/// The execution services
		/// </param>
		internal void Attach(ISampleExecutionService executionService)
		{
            // Re-attaching first unsubscribes from the previous service, so the handler is never
            // registered twice.
            if (this.executionService != null)
            {
                this.Detach();
            }

			this.executionService = executionService;
			this.executionService.SampleStateChanged += this.HandleStateChanged;
        }

		/// <summary>
		/// Detaches the processor from the execution service. Also resets all sample information.
		/// </summary>
		internal void Detach()
		{
			//// all events are detached. since the attached event wasn't registered
			//// no handler will be called!
            if (this.executionService != null)
            {
                // Clearing the reference also stops the finalizer from unsubscribing a second
                // time.
                this.executionService.SampleStateChanged -= this.HandleStateChanged;
                this.executionService = null;
            }
        }

		/// <summary>
		/// The list of all sample information that are processed
		/// </summary>
		private readonly Dictionary<string, JobInfo> stateInformation = new Dictionary<string, JobInfo>();

        private readonly static Logger logger = LogManager.GetLogger("Telbezo.Palplus.Integration.Driver.Implementation.JobProcessor");

		/// <summary>
		/// The reference to the execution service.
		/// </summary>
		private ISampleExecutionService executionService;

		/// <summary>
		/// The number of all jobs that are currently running.
		/// </summary>
		private int jobsRunning;

        //// ---------------------------------------------------------------------------------------
        //// public interface

        /// <summary>
        /// Gets a value indicating whether [has samples running].
        /// </summary>
        /// <value>
        /// <c>true</c> if [has samples running]; otherwise, <c>false</c>.
        /// </value>
        public bool HasSamplesRunning
		{
			get
			{
                // This is true while at least one Queued sample has not yet reached a terminal
                // state.
                return jobsRunning > 0;
			}
		}

        //// ---------------------------------------------------------------------------------------
        //// raising events

        /// <summary>
        /// Raises the <see cref="E:JobUpdated" /> event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="Scheduled.JobEventArgs" /> instance containing the event data.
        /// </param>
        [SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies",
			Justification = "Can be JIT compiled.")]
		private void OnJobUpdated(JobEventArgs args)
		{
			if (JobUpdated != null)
			{
				JobUpdated(this, args);
			}
		}
		
		private void OnIdleStateChanged()
		{
			if (IdleStateChanged != null)
			{
				IdleStateChanged(this, EventArgs.Empty);
			}
		}

        //// ---------------------------------------------------------------------------------------
        //// event handling

        private void HandleStateChanged(object sender, SampleStateChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Only events for this client's id or the recovered client id are handled. Events for
			// any other client return silently.
			if (e.ClientId != this.ClientId.ToString())
			{
                if (e.ClientId != this.RecoveredClientId.ToString())
                {
                    return;
                }
			}
	
			this.ProcessSampleEvent(e);
		}

		private void ProcessSampleEvent(SampleStateChangedEventArgs e)
		{
			string sampleId = e.SampleId;
            JobInfo jobInfo;
			bool jobTerminated = false;
						
			// The lock covers only the lookup. State changes and event raising run outside it, so
			// handlers may call back into this class without deadlocking on stateInformation.
			lock (this.stateInformation)
			{
				this.stateInformation.TryGetValue(sampleId, out jobInfo);
			}

			// Samples never added through AddSample, or removed by Clear or RemoveSample, are
			// ignored. No state change or event follows.
			if (jobInfo == null)
			{
                logger.Trace("Status update for sample {0} received that is unknown to the Driver.", sampleId);
				return;
			}

            logger.Trace("Receiving state '{0}' for sample {1}.", e.NewState, sampleId);

			try
			{	//// success -> state Done
				switch (e.NewState)
				{
					case SampleState.Created:
						this.UpdateState(sampleId, PalPlusSampleState.Created);
						break;
					case SampleState.Invalid:
						// Every terminal state sets jobTerminated before fetching results. The
						// finally block then decrements the count even if fetching fails.
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Aborted);
						break;
					case SampleState.DeleteInProgress:
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Aborted);
						break;
					case SampleState.Processed:
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Done);
						break;
					case SampleState.Queued:
						this.IncrementRunningSamples();
						this.UpdateState(sampleId, PalPlusSampleState.Queued);
						break;
					case SampleState.Refused:
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Refused);
						break;
					case SampleState.Running:
						this.UpdateState(sampleId, PalPlusSampleState.Running);						
						break;
					//// unknown or failed -> state Aborted
					case SampleState.TerminatedByClient:
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Aborted);									
						break;
					case SampleState.TerminatedBySystem:
						jobTerminated = true;
						this.FetchResults(e);
						this.UpdateState(sampleId, PalPlusSampleState.Aborted);						
						break;
					// Unknown changes no state, but JobUpdated and the idle check in the finally
					// block still run.
					case SampleState.Unknown:
						break;
					default:
						logger.Trace("Sample state received that is not known: {0}", e.NewState);
						break;
				}


			}
			finally
			{
				if (jobTerminated)
				{
					this.DecrementRunningSamples();
				}

				//// state info has changed
                this.OnJobUpdated(new JobEventArgs(this.GetJobInfo(sampleId)));
                //// when no or the last sample are idle then raise the event
                if (this.jobsRunning == 0 || this.jobsRunning == 1)
                {
                    this.OnIdleStateChanged();
                }
			}
		}
		
        private void IncrementRunningSamples()
		{
			////	prevent number to become negative
			if (this.jobsRunning >= 0)
			{
				Interlocked.Increment(ref this.jobsRunning);
			}
		}

		private void DecrementRunningSamples()
		{			
			//// do not decrement if 0!
			if (jobsRunning > 0)
			{
				Interlocked.Decrement(ref this.jobsRunning);
			}
		}

        //// ---------------------------------------------------------------------------------------
        //// client handling

        public void RecoverState(Guid clientId)
		{
			// The running count is reset before the entries are cleared, so HasSamplesRunning is
			// false from the start of recovery.
			Interlocked.Exchange(ref this.jobsRunning, 0);
			this.RecoveredClientId = clientId;
			//// prozesse killen per Wirkung in unbekannt = 3000 ist nicht zweckmäßig, weil der Prozess
			//// noch aktiv ist und weiterlaufen soll bis alle Ergebnisse geschrieben sind!
            this.Clear();
		}

		public void RunSamples(IEnumerable<ISample> sampleList, bool overlapped)
		{
			// Attach must have been called first, because executionService is used without a null
			// check.
			this.executionService.ExecuteSamples(this.ClientId.ToString(), sampleList, overlapped);
		}

		public void AbortAll()
		{
			// Aborting is done by role and only when a role is set. StopAll stops by client id
			// instead.
			if (this.Role != null)
			{
				logger.Warn("AbortRun requested.");
				this.executionService.AbortTheirSamples(this.Role);
			}
		}

		public void StopAll()
		{
            logger.Warn("StopRun requested.");
			this.executionService.StopMySamples(this.ClientId.ToString());
		}

        //// ---------------------------------------------------------
        //// Addition of JobInfo objects

		/// <summary>
		/// Adds a new sample
		/// </summary>
		/// <param name="sampleId">
		/// The sample id.
		/// </param>
		public void AddSample(string sampleId)
		{
			this.AddSample(sampleId, null);
		}

		/// <summary>
		/// Adds a new sample
		/// </summary>	
		/// <param name="sampleId">
		/// The sample id.
		/// </param>
		/// <param name="sampleObject">
		/// The data object.
		/// </param>
		public void AddSample(string sampleId, object sampleObject)
		{
			lock (this.stateInformation)
			{
                // A duplicate id is only traced. A new JobInfo is then stored under the id.
                if (this.stateInformation.ContainsKey(sampleId))
                {
					//// should not happen
                    logger.Trace("Sample with id {0} already exists, replacing old entry.", sampleId);
                }
                
                this.stateInformation.Put(sampleId, new JobInfo(sampleId, sampleObject));
			}
		}

		public void RemoveSample(string sampleId)
		{
			lock (this.stateInformation)
			{
				this.stateInformation.Remove(sampleId);
			}
		}

		public bool HasSample(string sampleId)
		{
			bool result;
			lock (this.stateInformation)
			{
				result = this.stateInformation.ContainsKey(sampleId);
			}

			return result;
		}

		public JobInfo GetJobInfo(String sampleId)
		{
			JobInfo result;

			lock (this.stateInformation)
			{
				this.stateInformation.TryGetValue(sampleId, out result);
			}
			
			return result;
		}
      
        /// <summary>
		/// Gets the job infos of all samples added to this tester
		/// </summary>
		/// <value>
		/// The jobs added.
		/// </value>
        internal IEnumerable<JobInfo> JobInfos
        {
            get
            {
                IEnumerable<JobInfo> result;

                lock (this.stateInformation)
                {
                    // The values are copied to an array inside the lock, so callers can enumerate
                    // the result without holding it.
                    result = this.stateInformation.Values.ToArray();
                }

                return result;
            }
        }
        
        /// <summary>
		/// Gets or sets the unique id for the client in the execution service.
		/// </summary>
		/// <value>
		/// The client id.
		/// </value>
		internal Guid ClientId { get; set; }

		/// <summary>
		/// Gets or sets the role under which the driver logs on at the execution service.
		/// </summary>
		/// <value>
		/// The role.
		/// </value>
		public string Role { get; set; }

        private Guid RecoveredClientId 
		{ 
			get; 
			set; 
		}

        //// ---------------------------------------------------------------------------------------
        //// execution service events

        private void UpdateState(string jobId, PalPlusSampleState newState)
		{
            JobInfo jobInfo;

			lock (this.stateInformation)
			{
				if (this.stateInformation.TryGetValue(jobId, out jobInfo))
				{
					jobInfo.JobState = newState;
				}
			}

			// jobInfo is null here exactly when the id was not found under the lock.
			if (jobInfo != null) 
			{	//// change event will be raised by caller, as I know the previous state only there
                logger.Trace("State for sample {0} changed to {1}.", jobId, newState);
			}
			else	//// should not happen (only caused by recovery)
			{
                logger.Trace("Status update for sample {0} received that is unknown to the Driver.", jobId);
			}
		}

		private void FetchResults(SampleStateChangedEventArgs args)
		{
			JobInfo jobInfo;

			lock (this.stateInformation)
			{
				this.stateInformation.TryGetValue(args.SampleId, out jobInfo);
			}

			if (jobInfo == null)
			{
				logger.Error("Cannot fetch JobInfo objekt because this client doesn't know about ths job.");
				return;
			}

            // An empty or null reason leaves any earlier ValidationError unchanged.
            if (!string.IsNullOrEmpty(args.InvalidReason))
            {
                jobInfo.ValidationError = args.InvalidReason;
            }

            // For DeleteInProgress the execution log is not requested, because it was deleted. A
            // fixed ProcessingError is set instead.
            if (args.NewState != SampleState.DeleteInProgress)
            {	//// execution logs were deleted in that case
                Exception exc = null;
                try
                {
                    IExecutionLogData executionLog = executionService.GetExecutionLogAsDto(this.ClientId.ToString(), args.SampleId);

                    // A null log leaves the JobInfo without an execution log and sets no error.
                    if (executionLog != null)
                    {
                        jobInfo.SetExecutionLog(executionLog);
                    }
                }
                catch (PalException e)
                {
                    exc = e;
                }
                catch (System.ServiceModel.CommunicationException e)
                {
                    exc = e;
                }
                catch (System.TimeoutException e)
                {
                    exc = e;
                }
                
                //// either PalException, CommunicationException or TimeoutException
                if (exc != null)
                {	//// generates an Aborted state below
                    jobInfo.ProcessingError = "Error while loading execution logs.";
                }
            }
            else
            {
                jobInfo.ProcessingError = "Sample was deleted because a previous sample terminated with an error.";
            }
	
            logger.Trace("Sample terminated: " + jobInfo);

		}
		
		/// <summary>
		/// If Detach was never called, the handler is removed from the service here.
		/// </summary>
		~JobProcessor()
		{
			////  Subscription in destructor causes the event service to hold on to references
			if (this.executionService != null)
			{
				this.executionService.SampleStateChanged -= HandleStateChanged;
			}
		}

        //// --------------------------------------------------------------------
        //// public functions

        public void Clear()
        {
            lock (this.stateInformation)
            {
                this.stateInformation.Clear();
            }
        }
	}
}
