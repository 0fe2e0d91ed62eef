/*
 * Tracks the samples this client has registered and turns execution-service events into driver
 * notifications. Attach subscribes to the service's sample-state and schedule events.
 * HandleStateChanged keeps only events for ClientId or RecoveredClientId, then ProcessSampleEvent
 * maps each scheduler state to a PalPlusSampleState, loads results on terminal states, adjusts the
 * running counter and raises JobUpdated, IdleStateChanged and observer callbacks. Schedule changes
 * and Running transitions start an asynchronous fetch of the sequence status, and a one-second
 * timer then republishes the remaining-time estimates. The dictionary lock guards
 * stateInformation, syncObject guards the estimates and the timer, and the observer list is locked
 * on itself.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Scheduled;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Task;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Scheduler;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;

    using NLog;

    using CollectionExtensions = Telbezo.Palplus.Base.DictionaryExtensions;

    internal class JobProcessor
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(JobProcessor).FullName);

        /// <summary>
        /// Keyed by sample id; events for ids missing here are dropped, so samples must be added
        /// through AddSample to be reported. Always accessed under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<string, JobInfo> stateInformation = new Dictionary<string, JobInfo>();
        /// <summary>
        /// One observer per RunSamples call; observers stay here until they are marked Terminated
        /// and RemoveTerminatedObservers runs.
        /// </summary>
        private readonly List<SequenceStateObserver> sequenceStateObservers = new List<SequenceStateObserver>();

        /// <summary>
        /// Empty acts as the idle marker: the timer publishes nothing while the status is Empty.
        /// </summary>
        private SchedulerSequenceStatus _currentSequenceStatus = SchedulerSequenceStatus.Empty;

        /// <summary>
        /// Guards _activeSequenceJobStatuses and the stop/start of the timer in
        /// SequenceStatusUpdate.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Remaining-time estimates keyed by sample id. An entry is added when a fetched status
        /// names the sample as current, and removed once that sample reports any state other than
        /// Running.
        /// </summary>
        private readonly Dictionary<string, SequenceJobStatus> _activeSequenceJobStatuses = new Dictionary<string, SequenceJobStatus>();

        /// <summary>
        /// Set by Attach and cleared by Detach; SequenceStatusUpdate returns early while it is
        /// null.
        /// </summary>
        private ISampleExecutionService executionService;

        /// <summary>
        /// Number of currently running samples.
        /// </summary>
        private int jobsRunning;
        
        /// <summary>
        /// Its SequenceStatusUpdateFunctionAvailable flag gates every sequence-status fetch and is
        /// cleared when a fetch throws ArgumentException.
        /// </summary>
        private SupportedFeatures _features;

        /// <summary>
        /// Throws ArgumentNullException for null features, since SequenceStatusUpdate reads them
        /// unconditionally.
        /// </summary>
        internal JobProcessor(SupportedFeatures features)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            _features = features;
        }

        /// <summary>
        /// Attaching again first detaches the previous service, so its handlers are removed before
        /// the new subscriptions are made.
        /// </summary>
        internal void Attach(ISampleExecutionService executionService, IMachineMaintenanceService maintenanceService)
        {
            if (this.executionService != null)
            {
                this.Detach();
            }

            this.executionService = executionService;

            this.timeOffset = 0.0;
            if (maintenanceService != null)
            {
                // compare the time, to have offset for estimation
                DateTime now = maintenanceService.GetDateTime();
                // Local clock minus instrument clock, in seconds; for example, local 10:00:05
                // against instrument 10:00:00 gives 5.0. Without a maintenance service the offset
                // stays 0.
                this.timeOffset = DateTime.Now.Subtract(now).TotalSeconds;
            }

            this.executionService.SampleStateChanged += this.HandleStateChanged;

            this.executionService.ScheduleUpdated += OnScheduleUpdated;
        }

        internal void Detach()
        {
            if (this.executionService != null)
            {
                this.executionService.SampleStateChanged -= this.HandleStateChanged;
                this.executionService.ScheduleUpdated -= OnScheduleUpdated;
                this.executionService = null;
                this.timeOffset = 0.0;
            }
        }

        
        /// <summary>
        /// Any schedule change triggers a fresh sequence-status fetch.
        /// </summary>
        private void OnScheduleUpdated(object sender, EventArgs e)
        {
            SequenceStatusUpdate();
        }

        /// <summary>
        /// Returns the last computed status, which is Empty until a fetch finds a current sample.
        /// </summary>
        internal SchedulerSequenceStatus GetJobSequenceStatus()
        {
            return _currentSequenceStatus;
        }
        
        /// <summary>
        /// Creates the timer only once; it fires immediately (due time 0) and then every 1000 ms,
        /// republishing the same status and estimates so listeners can show remaining times
        /// counting down.
        /// </summary>
        private void StartTimer()
        {
            if (oneSecondTimer == null)
            {
                oneSecondTimer = new Timer(
                    (a) =>
                        {
                            // Takes syncObject, the lock under which the estimates dictionary is
                            // changed, before reading its values.
                            lock (syncObject)
                            {
                                if (Equals(_currentSequenceStatus, SchedulerSequenceStatus.Empty))
                                {
                                    return;
                                }
                                OnJobSequenceUpdated(new JobSequenceEventArgs(_currentSequenceStatus, _activeSequenceJobStatuses.Values));
                            }
                        }, null, 0, 1000);
            }
        }

        /// <summary>
        /// Disposing and nulling the timer lets the next StartTimer create a fresh one.
        /// </summary>
        private void StopTimer()
        {
            if (oneSecondTimer != null)
            {
                oneSecondTimer.Dispose();
                oneSecondTimer = null;
            }
        }

        /// <summary>
        /// Returns at once while detached or while the feature flag is off. Otherwise it stops the
        /// timer and queries the service on a thread-pool task, so the caller returns before the
        /// new status is known.
        /// </summary>
        private void SequenceStatusUpdate()
        {
            if (executionService == null)
            {
                return;
            }

            if (!_features.SequenceStatusUpdateFunctionAvailable)
            {
                return; // no computation is possible because not supported function.
            }

            lock (syncObject)
            {
                // remove the previous estimated timer
                StopTimer();

                TaskFactory factory = Task.Factory;
                factory.StartNew(
                    () =>
                        {
                            SequenceStatus status = null;
                            try
                            {
                                status = executionService.GetSequenceStatus();
                            }
                            catch (ArgumentException ex)
                            {
                                // Probably function not supported.
                                this._features.DisableSequenceStatusUpdateFunctionAvailable();
                                logger.TraceException("SequenceStatusUpdate function failed. " + ex.Message, ex);
                                return; // no need to do more. Next time maybe supported.
                            }
                            catch (Exception ex)
                            {
                                // Other failures leave the previous status in place and the timer
                                // stopped, and raise no event.
                                logger.TraceException("SequenceStatusUpdate function failed. " + ex.Message, ex);
                                return; // no need to do more.
                            }

                            // Only the current sample's estimate goes into the dictionary; the
                            // next sample is carried only inside the status object.
                            if (status != null && status.CurrentSample != null)
                            {
                                SequenceJobStatus current = new SequenceJobStatus(status.CurrentSample.SampleId, status.CurrentSample.EndTime, this.timeOffset);
                                lock (syncObject)
                                {
                                    this._activeSequenceJobStatuses[status.CurrentSample.SampleId] = current;
                                }
                                SequenceJobStatus next = null;
                                if (status.NextSample != null)
                                {
                                    next = new SequenceJobStatus(status.NextSample.SampleId, status.NextSample.EndTime, this.timeOffset);
                                }

                                // The status combines the overall end time, the clock offset, the
                                // current estimate and the next estimate; the timer is then
                                // restarted to republish it every second.
                                this._currentSequenceStatus = new SchedulerSequenceStatus(status.EndTime, this.timeOffset, current, next);
                                StartTimer();
                            }
                            else
                            {
                                // With no current sample the status becomes Empty and the timer
                                // stays stopped, but estimates already in the dictionary are kept.
                                this._currentSequenceStatus = SchedulerSequenceStatus.Empty;
                            }

                            logger.Debug("SequenceStatusUpdate {0}", this._currentSequenceStatus);
                            lock (syncObject)
                            {
                                // Raised in both branches, so listeners also learn when the
                                // sequence becomes Empty.
                                OnJobSequenceUpdated(new JobSequenceEventArgs(this._currentSequenceStatus, this._activeSequenceJobStatuses.Values));
                            }
                        });
            }
        }

        /// <summary>
        /// The counter rises on Queued and falls on terminal states, so this is true from queueing
        /// until completion.
        /// </summary>
        public bool HasSamplesRunning
        {
            get
            {
                return jobsRunning > 0;
            }
        }

        public event EventHandler<JobEventArgs> JobUpdated;

        public event EventHandler IdleStateChanged;

        /// <summary>
        /// Handlers run synchronously on the thread that called this method.
        /// </summary>
        private void OnJobUpdated(JobEventArgs args)
        {
            if (this.JobUpdated != null)
            {
                this.JobUpdated(this, args);
            }
        }

        public event EventHandler<JobSequenceEventArgs> JobSequenceUpdated;

        private void OnJobSequenceUpdated(JobSequenceEventArgs args)
        {
            if (this.JobSequenceUpdated != null)
            {
                this.JobSequenceUpdated(this, args);
            }
        }

        private void OnIdleStateChanged()
        {
            if (this.IdleStateChanged != null)
            {
                this.IdleStateChanged(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Events whose ClientId string matches neither ClientId nor RecoveredClientId are ignored,
        /// so samples of other clients never reach ProcessSampleEvent.
        /// </summary>
        private void HandleStateChanged(object sender, SampleStateChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.ClientId != ClientId.ToString())
            {
                if (e.ClientId != RecoveredClientId.ToString())
                {
                    return;
                }
            }
            
            ProcessSampleEvent(e);
        }

        /// <summary>
        /// Unknown samples are logged and dropped without raising any event.
        /// </summary>
        private void ProcessSampleEvent(SampleStateChangedEventArgs e)
        {
            var sampleId = e.SampleId;

            JobInfo info = null;
            lock (this.stateInformation)
            {
                this.stateInformation.TryGetValue(sampleId, out info);
            }

            if (info == null)
            {
                logger.Trace("Status update for sample {0} received that is unknown to the Driver.", sampleId);
                return;
            }

            logger.Trace("Receiving state '{0}' for sample {1}.", e.NewState, sampleId);

            bool decrementCounter = false;
            var state = e.NewState;
            bool sampleSequenceStatusChanged = false;
            // Leaving Running drops the sample's estimate. Only an actual removal requests a new
            // sequence status.
            if (state != SampleState.Running)
            {
                lock (syncObject)
                {
                    // Remove returns true only if an estimate existed, so a state change for a
                    // sample without an estimate requests no new status.
                    sampleSequenceStatusChanged = this._activeSequenceJobStatuses.Remove(sampleId);
                }
            }

            try
            {
                switch (state)
                {
                    case SampleState.Created:
                        this.UpdateState(sampleId, PalPlusSampleState.Created);
                        break;

                    case SampleState.Aborted:
                        // Every terminal state decrements the running counter and loads results
                        // before the state changes. Aborted, BreakCondition and Error all
                        // map to Aborted.
                        decrementCounter = true;
                        this.FetchResults(e);
                        this.UpdateState(sampleId, PalPlusSampleState.Aborted);
                        break;

                    case SampleState.BreakCondition:
                        decrementCounter = true;
                        this.FetchResults(e);
                        this.UpdateState(sampleId, PalPlusSampleState.Aborted);
                        break;

                    case SampleState.Done:
                        decrementCounter = true;
                        this.FetchResults(e);
                        this.UpdateState(sampleId, PalPlusSampleState.Done);
                        break;

                    case SampleState.Queued:
                        // Only Queued increments the counter; Created does not count as running.
                        this.IncrementRunningSamples();
                        this.UpdateState(sampleId, PalPlusSampleState.Queued);
                        break;

                    // Refused is treated as terminal like the others but keeps its own state
                    // instead of mapping to Aborted.
                    case SampleState.Refused:
                        decrementCounter = true;
                        this.FetchResults(e);
                        this.UpdateState(sampleId, PalPlusSampleState.Refused);
                        break;

                    case SampleState.Running:
                        this.UpdateState(sampleId, PalPlusSampleState.Running);
                        // Running always requests a new sequence status, even though no estimate
                        // was removed.
                        sampleSequenceStatusChanged = true;
                        break;

                    case SampleState.Error:
                        decrementCounter = true;
                        this.FetchResults(e);
                        this.UpdateState(sampleId, PalPlusSampleState.Aborted);
                        break;

                    case SampleState.Locked: 
                        // ignore this state change
                        break;

                    default:
                        // Unknown states still go through the notifications in the finally block.
                        logger.Trace("Sample state received that is not known: {0}", e.NewState);
                        break;
                }
            }
            finally
            {
                // Runs even if FetchResults or UpdateState throw. The counter is decremented first
                // so that the idle check below sees the updated count.
                if (decrementCounter)
                {
                    this.DecrementRunningSamples();
                }

                // JobUpdated uses a fresh lookup of the sample, while the observers receive the
                // JobInfo captured at the start.
                this.OnJobUpdated(new JobEventArgs(this.GetJobInfo(sampleId)));
                this.NotifyObservers(info, state);
                if (sampleSequenceStatusChanged)
                {
                    // request new sequence status information.
                    this.SequenceStatusUpdate();
                }

                // Fires after any event that leaves the counter at 0 or 1, for example Queued
                // taking it from 0 to 1, or Done taking it from 2 to 1 or from 1 to 0. Listeners
                // must read HasSamplesRunning instead of assuming a direction.
                if (this.jobsRunning == 0 || this.jobsRunning == 1)
                {
                    // notify products about idle state changes!
                    this.OnIdleStateChanged();
                }

                // Observers marked Terminated during NotifyObservers are removed here, after the
                // iteration over the list has finished.
                this.RemoveTerminatedObservers();
            }
        }

        private void IncrementRunningSamples()
        {
            // Interlocked makes the change atomic with respect to the exchange in RecoverState.
            if (this.jobsRunning >= 0)
            {
                Interlocked.Increment(ref this.jobsRunning);
            }
        }

        private void DecrementRunningSamples()
        {
            // The decrement is skipped when the counter is 0, so a terminal event without a
            // matching Queued leaves it at 0.
            if (this.jobsRunning > 0)
            {
                Interlocked.Decrement(ref this.jobsRunning);
            }
        }

        /// <summary>
        /// Events for the recovered client id are accepted from now on. The counter, the samples
        /// and the estimates are reset, so events for previous samples are dropped until they are
        /// added again.
        /// </summary>
        public void RecoverState(Guid clientId)
        {
            // when a scheduler has been recovered, then no samples are running.
            // samples still might exist in the scheduler. the samples are always in Stopped state.
            RecoveredClientId = clientId;

            Interlocked.Exchange(ref this.jobsRunning, 0);
            this.Clear();
        }

        public void RunSamples(IEnumerable<ISample> sampleList, bool overlapped)
        {
            // The observer is registered before submission so that events raised during
            // ExecuteSamples already reach it.
            this.AddObserver(sampleList);
            this.executionService.ExecuteSamples(ClientId.ToString(), sampleList, overlapped);
        }
        
        /// <summary>
        /// Terminated observers are only flagged here. This runs inside NotifyObservers' foreach,
        /// and removing from the List during that loop would throw, so removal waits for
        /// RemoveTerminatedObservers.
        /// </summary>
        private void OnSequenceStateChanged(object sender, SequenceStateEventArgs args)
        {
            this.OnJobUpdated(new JobEventArgs(args.JobInfo) { AffectsSequence = true });

            if (args.SequenceTerminated)
            {
                var observer = sender as SequenceStateObserver;
                if (observer != null)
                {
                    observer.Terminated = true;
                }
            }
        }
        
        private void AddObserver(IEnumerable<ISample> sampleList)
        {
            SequenceStateObserver observer;
            lock (this.sequenceStateObservers)
            {
                observer = new SequenceStateObserver(sampleList);
                observer.StateChanged += this.OnSequenceStateChanged;
                this.sequenceStateObservers.Add(observer);
            }
        }

        /// <summary>
        /// Handlers are unsubscribed before the observers are removed, so removed observers no
        /// longer call back into this processor.
        /// </summary>
        private void RemoveTerminatedObservers()
        {
            IEnumerable<SequenceStateObserver> observers;
            lock (this.sequenceStateObservers)
            {
                observers = this.sequenceStateObservers.FindAll(observer => observer.Terminated);
                foreach (var observer in observers)
                {
                    observer.StateChanged -= this.OnSequenceStateChanged;
                }

                this.sequenceStateObservers.RemoveAll(observer => observer.Terminated);
            }
        }

        private void NotifyObservers(JobInfo jobInfo, SampleState newState)
        {
            lock (this.sequenceStateObservers)
            {
                // Observers are called while the list lock is held; since Monitor locks are
                // reentrant, callbacks on this thread can still take it.
                foreach (var observer in this.sequenceStateObservers)
                {
                    observer.OnSampleStateChanged(jobInfo, newState);
                }
            }
        }
        
        /// <summary>
        /// Does nothing while Role is null; otherwise the abort is addressed by role, not by client
        /// id.
        /// </summary>
        public void AbortAll()
        {
            var role = this.Role;
            if (role != null)
            {
                logger.Warn("AbortRun requested.");
                this.executionService.AbortTheirSamples(role);
            }
        }
        
        /// <summary>
        /// Stops samples by this client's id, unlike AbortAll, which works by role.
        /// </summary>
        public void StopAll()
        {
            Guid clientId = this.ClientId;
            logger.Warn("StopRun requested.");
            this.executionService.StopMySamples(clientId.ToString());
        }

        public void AddSample(string sampleId)
        {
            this.AddSample(sampleId, null, null);
        }

        /// <summary>
        /// A duplicate id is logged and a new JobInfo is stored under it through Put, so the
        /// earlier state is not carried over. The new entry is returned.
        /// </summary>
        public IPalPlusJobInfo AddSample(string sampleId, object sampleObject, ISamplePosition location)
        {
            lock (this.stateInformation)
            {
                if (this.stateInformation.ContainsKey(sampleId))
                {
                    logger.Trace("Sample with id {0} already exists, replacing old entry.", sampleId);
                }

                var info = new JobInfo(sampleId, sampleObject, location);
                CollectionExtensions.Put(this.stateInformation, sampleId, info);
                return info;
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
            lock (this.stateInformation)
            {
                return this.stateInformation.ContainsKey(sampleId);
            }
        }

        /// <summary>
        /// Returns null for unknown ids.
        /// </summary>
        public JobInfo GetJobInfo(string sampleId)
        {
            lock (this.stateInformation)
            {
                JobInfo info;
                this.stateInformation.TryGetValue(sampleId, out info);
                return info;
            }
        }

        /// <summary>
        /// Copies the values into an array under the lock, so callers can enumerate while events
        /// change the dictionary.
        /// </summary>
        internal IEnumerable<JobInfo> JobInfos
        {
            get
            {
                lock (this.stateInformation)
                {
                    return stateInformation.Values.ToArray();
                }
            }
        }

        /// <summary>
        /// Must be set before RunSamples, StopAll or FetchResults, which send it to the service;
        /// incoming events are filtered on it.
        /// </summary>
        internal Guid ClientId { get; set; }

        /// <summary>
        /// Set only by RecoverState, as the second client id whose events are accepted.
        /// </summary>
        private Guid RecoveredClientId { get; set; }

        public string Role { get; set; }

        /// <summary>
        /// The state is assigned under the lock and logging happens afterwards; unknown ids are
        /// only logged.
        /// </summary>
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

            if (jobInfo != null)
            {
                logger.Trace("State for sample {0} changed to {1}.", jobId, newState);
            }
            else
            {
                logger.Trace("Status update for sample {0} received that is unknown to the Driver.", jobId);
            }
        }

        /// <summary>
        /// Copies a non-empty InvalidReason into ValidationError. For every terminal state except
        /// BreakCondition it loads the execution log under this client's id. PalException,
        /// CommunicationException and TimeoutException become a fixed ProcessingError; other
        /// exceptions propagate to ProcessSampleEvent, whose finally block still runs.
        /// </summary>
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

            // Set the result
            if (!string.IsNullOrEmpty(args.InvalidReason))
            {
                jobInfo.ValidationError = args.InvalidReason;
            }

            if (args.NewState != SampleState.BreakCondition)
            {
                Exception exception = null;
                try
                {
                    IExecutionLogData data = this.executionService.GetExecutionLogAsDto(this.ClientId.ToString(), args.SampleId);
                    if (data != null)
                    {
                        jobInfo.SetExecutionLog(data);
                    }
                }
                catch (PalException ex)
                {
                    exception = ex;
                }
                catch (CommunicationException commException)
                {
                    exception = commException;
                }
                catch (TimeoutException timeoutException)
                {
                    exception = timeoutException;
                }

                if (exception != null)
                {
                    jobInfo.ProcessingError = "Error while loading execution logs.";
                }
            }
            else
            {
                // BreakCondition loads no log and gets a fixed ProcessingError instead.
                jobInfo.ProcessingError = "Sample was deleted because a previous sample terminated with an error.";
            }

            logger.Trace("Sample terminated: " + jobInfo);
        }

        ~JobProcessor()
        {
            // Only the sample-state handler is removed here.
            if (this.executionService != null)
            {
                this.executionService.SampleStateChanged -= this.HandleStateChanged;
            }
        }

        /// <summary>
        /// The two locks are taken one after another, never nested.
        /// </summary>
        public void Clear()
        {
            lock (this.stateInformation)
            {
                this.stateInformation.Clear();
            }
            lock (syncObject)
            {
                this._activeSequenceJobStatuses.Clear();
            }
        }

        // estimated time offset
        private double timeOffset;

        /// <summary>
        /// Null while stopped; StartTimer creates it and StopTimer disposes it.
        /// </summary>
        private Timer oneSecondTimer;
    }
}
