/*
 * Runs one background thread that turns queued samples into scheduled jobs. AddSamples enqueues
 * samples and signals the thread, which drains the queue. For each sample it builds a Job from
 * cached or freshly calculated timing information, adjusts incubation and analysis timings from
 * the script parameters, adds the job to the shared JobList and raises SampleProcessed. When a
 * sample's analysis time is zero and nothing has been measured yet, its job is raised as a timing
 * run, and the thread blocks until EndTimingRun supplies a time for later jobs of the same pass.
 * StopProcessing, Reset and RequestStop end a pass or the thread through volatile flags and two
 * auto-reset events.
 */
namespace Telbezo.Palplus.Scheduler.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using NLog;
    using Palplus.Base.Exceptions;
    using SampleLibrary;
    using SampleLibrary.Implementation;

    using SampleLibrary.TimingInformation;

    using Scheduler.DtoImplementation;

    using ActionBlock = SampleLibrary.TimingInformation.ActionBlock;

    internal class SampleListSchedulerBackgroundWorker : IDisposable
    {
        #region Static Fields

        private static readonly Logger logger = LogManager.GetLogger(
            "Telbezo.Palplus.Scheduler.Implementation.SchedulerBackgroundWorker");

        #endregion

        #region Fields

        private readonly IEnumerable<Resource> availableResources;

        private readonly JobList jobList;

        private readonly SampleListQueue sampleListQueue;

        /// <summary>
        /// Auto-reset, so each Set wakes one WaitOne in DoWork; a Set made while the worker is busy
        /// stays signalled and starts another pass right after the current one.
        /// </summary>
        private readonly AutoResetEvent signalQueueLoaded = new AutoResetEvent(false);

        /// <summary>
        /// DoTimingRun blocks on this event; EndTimingRun, RequestStop or Reset releases it.
        /// </summary>
        private readonly AutoResetEvent signalTimingRunFinished = new AutoResetEvent(false);

        private readonly Thread thread;

        private bool isDisposed;

        /// <summary>
        /// True while the worker is inside a pass and not waiting on a timing run; Reset spins on
        /// it from the caller's thread.
        /// </summary>
        private volatile bool isRunning;

        /// <summary>
        /// Ends the current pass before the next sample is taken, and suppresses
        /// AllSamplesProcessed; AddSamples clears it again.
        /// </summary>
        private volatile bool stopProcessing;

        /// <summary>
        /// Checked only at the top of the DoWork loop, so after the wake-up from RequestStop one
        /// more pass still runs over whatever the queue holds before the loop ends.
        /// </summary>
        private volatile bool stopThread;

        /// <summary>
        /// Analysis time reported by EndTimingRun; 0 means no timing run has finished in the
        /// current pass, and ProcessSampleList clears it at the start of each pass.
        /// </summary>
        private int timingRunTime;

        #endregion

        #region Constructors and Destructors

        public SampleListSchedulerBackgroundWorker(JobList sampleList, IEnumerable<Resource> availableResources)
        {
            this.availableResources = availableResources;
            jobList = sampleList;
            sampleListQueue = new SampleListQueue();

            // The worker starts at construction and immediately waits for the first AddSamples.
            thread = new Thread(DoWork);
            thread.Start();
            thread.IsBackground = true;
        }

        ~SampleListSchedulerBackgroundWorker()
        {
            Dispose(false);
        }

        #endregion

        #region Public Events

        public event EventHandler<JobEventArgs> SampleProcessed;

        public event EventHandler AllSamplesProcessed;

        #endregion

        #region Public Properties

        public bool IsRunning
        {
            get
            {
                return isRunning;
            } 
        }

        #endregion

        #region Public Methods and Operators

        public void AddSamples(ICollection<ISample> samples)
        {
            // Null or empty input queues and signals nothing, so a stopped pass stays stopped.
            if (samples == null || samples.Count == 0)
            {
                return;
            }

            sampleListQueue.AddSamples(samples);

            // Clearing the flag before Set lets the woken pass run; it also cancels an earlier
            // StopProcessing.
            stopProcessing = false;

            signalQueueLoaded.Set();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void EndTimingRun(int measuredTime)
        {
            // The time is stored before signalling, so the woken DoTimingRun and the CreateJob
            // calls that follow can use it.
            timingRunTime = measuredTime;
            signalTimingRunFinished.Set();
        }

        /// <summary>
        /// A sample is a duplicate when a job in the JobList or a queued sample has the same
        /// SampleId and the same AssignedClientId; e.g. SampleId 7 for client A is unique even if
        /// SampleId 7 for client B is already queued.
        /// </summary>
        public bool IsSampleUnique(ISample sampleToCheck)
        {
            var isUnique = true;
            isUnique &= !jobList.Exists(
                job =>
                job.AssociatedSample.SampleId == sampleToCheck.SampleId
                && job.AssociatedSample.AssignedClientId == sampleToCheck.AssignedClientId);
            isUnique &= !sampleListQueue.Exists(
                job =>
                job.SampleId == sampleToCheck.SampleId && job.AssignedClientId == sampleToCheck.AssignedClientId);
            return isUnique;
        }

        public void RequestStop()
        {
            // Set before waking the worker, so it leaves the loop after the pass this wake-up
            // starts, and AllSamplesProcessed is not raised for that pass.
            stopThread = true;

            signalQueueLoaded.Set();

            // Set releases a thread waiting for a timing run, or one that reaches its wait later.
            signalTimingRunFinished.Set();
        }

        public void Reset()
        {
            // A snapshot is taken so that every sample not in the Ready state can be stopped
            // before the queue is cleared.
            var samples = sampleListQueue.ToArray();
            foreach (var sample in samples)
            {
                if (sample.State != SampleState.Ready)
                {
                    sample.Stop();
                }
            }

            sampleListQueue.Clear();
            stopProcessing = true;
            // Wakes an idle worker; that pass sees stopProcessing, ends at once and raises
            // nothing.
            signalQueueLoaded.Set();

            // Set then Reset releases a worker blocked in DoTimingRun but leaves no signal behind
            // for a later timing run.
            signalTimingRunFinished.Set();
            signalTimingRunFinished.Reset();

            // Busy-waits on the caller's thread until the worker clears isRunning; it returns at
            // once if no pass is running.
            var spinWait = new SpinWait();
            while (isRunning)
            {
                // wait for the worker thread to terminate
                spinWait.SpinOnce();
            }
        }

        public void StopProcessing()
        {
            // Takes effect before the next sample is dequeued; the sample in progress is
            // completed.
            stopProcessing = true;
        }

        #endregion

        #region Methods

        private void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (isDisposed)
            {
                return;
            }

            // Only explicit disposal stops the thread; the finalizer path just marks the object.
            if (disposing)
            {
                RequestStop();
            }

            isDisposed = true;
        }

        private void DoWork()
        {
            while (!stopThread)
            {
                try
                {
                    // Blocks until AddSamples, Reset or RequestStop signals.
                    signalQueueLoaded.WaitOne();

                    ProcessSampleList();

                    NotifyAllSamplesProcessed();
                }
                catch (ThreadAbortException ex)
                {
                    // Both handlers log and rethrow, so any exception ends the loop and leaves the
                    // worker thread.
                    logger.InfoException("Worker thread aborted unexceptedly.", ex);
                    throw;
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Unhandled exception in worker thread.", ex);
                    throw;
                }
            }
        }

        private void ProcessSampleList()
        {
            // Each pass starts without a measured time, so the first zero-analysis sample of a
            // pass triggers a new timing run.
            timingRunTime = 0;
            isRunning = true;
            // The queue count and the stop flag are rechecked before each sample; a null from
            // GetNextSample also ends the pass.
            while (sampleListQueue.Count > 0 && !stopProcessing)
            {
                var sample = sampleListQueue.GetNextSample();
                if (sample == null)
                {
                    break;
                }

                try
                {
                    var sampleTimingInfo = GetSampleTimingInfo(sample);
                    if (sampleTimingInfo == null)
                    {
                        throw new PalInvalidResourceException("Invalid sample timing info value: null.");
                    }

                    // A timing run happens only when nothing is measured yet in this pass, the
                    // SetBusy block has a primary duration of 0 (no SetBusy block gives
                    // int.MinValue and never qualifies), and more samples remain queued; the
                    // timing-run sample skips PrepareJob.
                    if (timingRunTime == 0 && GetAnalysisTime(sample, sampleTimingInfo) == 0
                        && sampleListQueue.Count > 0)
                    {
                        DoTimingRun(sample, sampleTimingInfo);
                        continue;
                    }

                    ProcessSample(sample, sampleTimingInfo);
                }
                catch (PalException ex)
                {
                    // A failure refuses only this sample; the loop carries on with the next one.
                    sample.Refuse(ex.Message);
                }
            }

            isRunning = false;
        }

        private void ProcessSample(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            // CreateJob already adds the job to the JobList, so PrepareJob strips resources from a
            // job that is registered there.
            var job = CreateJob(sample, sampleTimingInfo);
            PrepareJob(job);
            NotifySampleProcessed(job);
        }

        #endregion

        private void DoTimingRun(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            // isRunning is dropped while waiting so that Reset's spin does not wait for the
            // external measurement.
            isRunning = false;
            // Cleared again so that CreateJob gives the timing-run job an analysis time of 0.
            timingRunTime = 0;
            var job = CreateJob(sample, sampleTimingInfo);
            job.DoTimingRun = true;

            NotifySampleProcessed(job);

            // Blocks the worker until EndTimingRun, RequestStop or Reset sets the event.
            signalTimingRunFinished.WaitOne();
            isRunning = true;
        }

        public Job CreateJob(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            var job = TimingInformationFactory.CreateJobFromEntity(
                sampleTimingInfo,
                sample,
                sample.Script.SampleListParameters,
                availableResources);

            // The sample keeps a reference to its job.
            sample.TimingInformation = job;

            var incubationTime = GetIncubationTime(sample, sampleTimingInfo);
            // int.MinValue means the timing info has no WaitOverlap block, so start times are left
            // as built.
            if (incubationTime != int.MinValue)
            {
                CoerceIncubationTime(job, incubationTime);
            }

            var analysisTime = GetAnalysisTime(sample, sampleTimingInfo);
            // A zero analysis time is replaced by this pass's measured time, which is still 0
            // before any run has finished; int.MinValue from a missing SetBusy block is passed on
            // unchanged.
            if (analysisTime == 0)
            {
                analysisTime = timingRunTime;
            }

            CoerceAnalysisTime(job, analysisTime);

            jobList.AddOverlapped(job);
            return job;
        }

        /// <summary>
        /// Returns int.MinValue without a SetBusy block and its primary duration otherwise. Only a
        /// nonzero primary duration is overridden, by the script parameter named by the block's
        /// extension variable name (matched ignoring case) as an int SI value, so a primary
        /// duration of 0 stays 0 and selects a timing run.
        /// </summary>
        private int GetAnalysisTime(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            var analysisTime = int.MinValue;
            var setBusyEntity =
                sampleTimingInfo.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy)
                as ActionBlockTimingInfoEntity;
            if (setBusyEntity != null)
            {
                analysisTime = setBusyEntity.PrimaryDuration;
                if (analysisTime != 0)
                {
                    var param =
                        sample.Script.SampleListParameters.FirstOrDefault(
                            p =>
                            string.Equals(
                                setBusyEntity.DurationExtensionVariableName, 
                                p.Name, 
                                StringComparison.InvariantCultureIgnoreCase));
                    if (param != null)
                    {
                        analysisTime = (int)ParameterConverters.GetSIValue(param);
                    }
                }
            }

            return analysisTime;
        }

        /// <summary>
        /// Works like GetAnalysisTime but on the WaitOverlap block, and the parameter override
        /// applies even when the primary duration is 0.
        /// </summary>
        private int GetIncubationTime(ISample sample, ISampleTimingInformation sampleTimingInfo)
        {
            var incubationTime = int.MinValue;
            var waitOverlapEntity =
                sampleTimingInfo.ActionBlocks.FirstOrDefault(ti => ti.Type == ActionBlockType.WaitOverlap)
                as ActionBlockTimingInfoEntity;
            if (waitOverlapEntity != null)
            {
                incubationTime = waitOverlapEntity.PrimaryDuration;
                var param =
                    sample.Script.SampleListParameters.FirstOrDefault(
                        p =>
                        string.Equals(
                            waitOverlapEntity.DurationExtensionVariableName, 
                            p.Name, 
                            StringComparison.InvariantCultureIgnoreCase));
                if (param != null)
                {
                    incubationTime = (int)ParameterConverters.GetSIValue(param);
                }
            }

            return incubationTime;
        }

        private void PrepareJob(Job job)
        {
            // Only a job with exactly one SetUnused block counts as unused; its resource-bound
            // blocks are deallocated and removed from the job and from the JobList's block list,
            // matched by job Id.
            var isUnusedJob = job.ActionBlocks.Count(ab => ab.Type == ActionBlockType.SetUnused) == 1;
            if (isUnusedJob)
            {
                var resourceOperations = job.ActionBlocks.FindAll(ab => ab.AssignedResource.ResourceType != ResourceType.None);
                foreach (var resourceOperation in resourceOperations)
                {
                    resourceOperation.DeallocateResource();
                }

                job.ActionBlocks.RemoveAll(ab => ab.AssignedResource.ResourceType != ResourceType.None);
                jobList.ActionBlocks.RemoveAll(
                    ab => ab.AssociatedJob.Id == job.Id && ab.AssignedResource.ResourceType != ResourceType.None);
            }
        }

        /// <summary>
        /// Rebuilds the timeline around the incubation gap; each value subtracts its block's
        /// extension, so extension plus value gives the intended figure. With zero extensions:
        /// aspirate at 100 lasting 20 plus incubation 300 puts dispense at 420, a 40-long wash
        /// starts at 380 to end as dispense begins, SetBusy starts with the wash, and transport
        /// back starts at dispense's end.
        /// </summary>
        private void CoerceIncubationTime(Job job, int incubationTime)
        {
            var aspirate = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Aspirate);
            var dispense = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Dispense);
            var washSampleNeedle = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.WashSampleNeedle);
            var transportBack = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.TransportBack);
            var setBusy = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
            var waitOverlap = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.WaitOverlap);

            // Nothing is changed unless the Aspirate, Dispense, SetBusy and TransportBack blocks
            // all exist.
            if (dispense != null && aspirate != null && setBusy != null && transportBack != null)
            {
                dispense.StartTime = -dispense.StartTimeExtension + aspirate.StartTime + 
                    aspirate.Duration + incubationTime;
                transportBack.StartTime = -transportBack.StartTimeExtension + dispense.EndTime;
                if (washSampleNeedle != null)
                {
                    washSampleNeedle.StartTime = -washSampleNeedle.StartTimeExtension + dispense.StartTime 
                        - washSampleNeedle.Duration;
                    setBusy.StartTime = -setBusy.StartTimeExtension + washSampleNeedle.StartTime;
                }
                else
                {
                    setBusy.StartTime = -setBusy.StartTimeExtension + dispense.StartTime;
                }

                if (waitOverlap != null)
                {
                    // WaitOverlap spans incubation, dispense and transport back, e.g. 300 + 50 +
                    // 30 = 380.
                    waitOverlap.Duration = -waitOverlap.DurationExtension + incubationTime + dispense.Duration 
                        + transportBack.Duration;
                }
            }
        }

        /// <summary>
        /// Sets the SetBusy block's duration to the analysis time plus the Dispense and
        /// WashSampleNeedle durations where present, minus its extension; e.g. 50 + 600 + 40 = 690.
        /// </summary>
        private void CoerceAnalysisTime(Job job, int analysisTime)
        {
            var incubator = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.SetBusy);
            var ppSetup = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.Dispense);
            var ppReadout = job.ActionBlocks.FirstOrDefault(ab => ab.Type == ActionBlockType.WashSampleNeedle);

            if (incubator != null)
            {
                if (ppSetup != null)
                {
                    if (ppReadout != null)
                    {
                        incubator.Duration = -incubator.DurationExtension + ppSetup.Duration + analysisTime 
                            + ppReadout.Duration;
                    }
                    else
                    {
                        incubator.Duration = -incubator.DurationExtension + ppSetup.Duration + analysisTime;
                    }
                }
                else
                {
                    incubator.Duration = -incubator.DurationExtension + analysisTime;
                }
            }

            // The condition holds whenever samples are still queued at this moment, whatever the
            // analysis time.
            if (analysisTime == 0 && sampleListQueue.Count > 0 || sampleListQueue.Count > 0)
            {
                var setBusy = incubator as SetBusyActionBlock;
                if (setBusy != null)
                {
                    // set to true until timing run of next sample in the queue has been initiated
                    setBusy.WaitForReady = true;
                }
            }
        }

        private ISampleTimingInformation GetSampleTimingInfo(ISample sample)
        {
            // Timing information is cached per method name and method hash.
            ISampleTimingInformation sampleTimingInfo = null;
            sampleTimingInfo = TimingInformationStore.Instance.ReadTimingInformation(
                sample.Script.MethodName, 
                sample.Script.MethodHash);

            if (sampleTimingInfo == null)
            {
                // The local logger hides the static field and collects errors from the
                // calculation.
                var logger = new ErrorLogger();
                sampleTimingInfo = sample.CalculateTimingInformation(logger);
                if (sampleTimingInfo == null)
                {
                    // A failed calculation is not cached; ProcessSampleList then throws for this
                    // sample.
                    return null;
                }

                TimingInformationStore.Instance.WriteTimingInformation(
                    sample.Script.MethodName, 
                    sample.Script.MethodHash, 
                    sampleTimingInfo);
            }
            else
            {
                // Only cached entries get this adjustment: with exactly one SetUnused block, every
                // resource-bound block takes the SetUnused duration, on the object that
                // ReadTimingInformation returned.
                var isUnusedMethod =
                    sampleTimingInfo.ActionBlocks.Count(ab => ab.Type == ActionBlockType.SetUnused) == 1;
                if (isUnusedMethod)
                {
                    var setUnused = sampleTimingInfo.ActionBlocks.FirstOrDefault(
                        ab => ab.Type == ActionBlockType.SetUnused);
                    if (setUnused != null)
                    {
                        var resourceOperations = sampleTimingInfo.ActionBlocks.Where(
                            ab => ab.AssignedResourceType != ResourceType.None);
                        foreach (var resOp in resourceOperations)
                        {
                            resOp.Duration = setUnused.Duration;
                        }
                    }
                }
            }

            return sampleTimingInfo;
        }

        private void NotifySampleProcessed(Job job)
        {
            // The handler is copied first so that unsubscribing between the check and the call
            // cannot invoke null; it runs on the worker thread, which waits for it to return.
            var handler = SampleProcessed;
            if (handler != null)
            {
                handler(this, new JobEventArgs(job));
            }
        }

        private void NotifyAllSamplesProcessed()
        {
            var handler = AllSamplesProcessed;

            // Raised only for passes that were not stopped by RequestStop, StopProcessing or
            // Reset.
            if (!stopThread && !stopProcessing && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
