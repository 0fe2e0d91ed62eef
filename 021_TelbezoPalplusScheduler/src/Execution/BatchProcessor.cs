/*
 * Queues client batches and passes each sample through a chain of preparing processors on arrival.
 * The batches then run one at a time on a background thread. AddBatch prepares a batch, enqueues
 * it and signals batchAdded. RunBatches wakes on that signal or every 100 ms, and once the current
 * executor stops running it drops the finished batch's sample handlers and starts the next batch:
 * standard batches on the sequence executor, overlapped ones on the schedule executor. Startup
 * must run before any batch can execute, since it creates both executors and the worker; Shutdown
 * aborts everything and joins the worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Takes the batches the controller hands in, passes each sample through the preparing
    /// steps, and runs the batches one after the other: a standard batch sample by sample, an
    /// overlapped batch by its schedule.
    /// </summary>
    internal class BatchProcessor : IBatchProcessor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IScheduleEventNotifier scheduleEventNotifier;
        private readonly LockAndRoleManager lockAndRoleManager;
        private readonly RobotResoureLockController robotResoureLockController;
        private readonly LocalSampleList localSampleList;
        private readonly SampleListExecutor sampleListExecutor;
        private readonly IMachineLocalService machineLocalService;
        private readonly IMachineDataService machineDataService;
        private readonly IMachineExecutionService machineExecutionService;
        private readonly IMachineStatusService machineStatusService;
        private readonly IMachineControlService machineControlService;
        private readonly IMachineLayerAccess machineLayerAccess;
        private readonly SchedulerConfiguration schedulerConfiguration;
        private readonly SchedulerSettings schedulerSettings;
        private readonly SampleStateChangedEventHandler sampleStateChanged;

        /// <summary>
        /// Batches prepared by AddBatch and waiting to run; also handed to PrepareSample, read by
        /// the worker and trimmed by the stop and abort methods from other threads.
        /// </summary>
        private readonly BatchList pendingBatches = new BatchList();
        /// <summary>
        /// Set by AddBatch and Shutdown to wake the worker before its 100 ms wait ends; auto-reset,
        /// so one Set releases one wait.
        /// </summary>
        private readonly AutoResetEvent batchAdded = new AutoResetEvent(false);
        /// <summary>
        /// Guards currentBatch, which RunBatches sets together with currentExecutor, and which
        /// GetSchedule and FinishCurrentBatch read or clear.
        /// </summary>
        private readonly object syncObject = new object();

        /// <summary>
        /// Both executors stay null until Startup runs.
        /// </summary>
        private SequenceExecutor sequenceExecutor;
        private ScheduleExecutor scheduleExecutor;
        /// <summary>
        /// Read without the lock by the status and abort methods, which copy it to a local first so
        /// the null check and the call use the same executor.
        /// </summary>
        private BatchExecutor currentExecutor;
        private Batch currentBatch;
        /// <summary>
        /// The schedule last handed to CalculateSchedule, null before the first call;
        /// DeleteSchedule frees and empties it.
        /// </summary>
        private JobList calculatedSchedule;
        private Thread worker;
        /// <summary>
        /// Volatile so the worker sees the flag Shutdown sets without taking a lock.
        /// </summary>
        private volatile bool stopWorker;

        public BatchProcessor(IScheduleEventNotifier scheduleEventNotifier, LockAndRoleManager lockAndRoleManager,
            RobotResoureLockController robotResoureLockController, LocalSampleList localSampleList,
            SampleListExecutor sampleListExecutor, IMachineLocalService machineLocalService,
            IMachineDataService machineDataService, IMachineExecutionService machineExecutionService,
            IMachineStatusService machineStatusService, IMachineControlService machineControlService,
            IMachineLayerAccess machineLayerAccess, SchedulerConfiguration schedulerConfiguration,
            SchedulerSettings schedulerSettings, SampleStateChangedEventHandler sampleStateChanged)
        {
            this.scheduleEventNotifier = scheduleEventNotifier;
            this.lockAndRoleManager = lockAndRoleManager;
            this.robotResoureLockController = robotResoureLockController;
            this.localSampleList = localSampleList;
            this.sampleListExecutor = sampleListExecutor;
            this.machineLocalService = machineLocalService;
            this.machineDataService = machineDataService;
            this.machineExecutionService = machineExecutionService;
            this.machineStatusService = machineStatusService;
            this.machineControlService = machineControlService;
            this.machineLayerAccess = machineLayerAccess;
            this.schedulerConfiguration = schedulerConfiguration;
            this.schedulerSettings = schedulerSettings;
            this.sampleStateChanged = sampleStateChanged;
        }

        /// <summary>
        /// True while a batch runs.
        /// </summary>
        public bool IsExecutingSamples
        {
            get
            {
                // Read once so the null check and IsRunning apply to the same executor even if
                // RunBatches swaps it in between.
                var executor = currentExecutor;
                return executor != null && executor.IsRunning;
            }
        }

        /// <summary>
        /// Creates the two executors and starts the thread that runs the batches.
        /// </summary>
        public void Startup()
        {
            sequenceExecutor = new SequenceExecutor(localSampleList, sampleListExecutor);
            // The machine's available resources are read once, here, and handed to the schedule
            // executor.
            scheduleExecutor = new ScheduleExecutor(MachineAccessHelper.SchedulerClientId, scheduleEventNotifier,
                machineLayerAccess.GetAvailableResources(), robotResoureLockController,
                machineDataService, machineStatusService, machineExecutionService, machineControlService);
            // Reset so a processor that was shut down can be started again.
            stopWorker = false;
            // A background thread, so it does not keep the process alive if Shutdown is never
            // called.
            worker = new Thread(RunBatches) { Name = "Scheduler batch processor", IsBackground = true };
            worker.Start();
        }

        /// <summary>
        /// Aborts what runs and stops the thread.
        /// </summary>
        public void Shutdown()
        {
            // Aborting first empties the queue, so the worker finds no batch to start; setting
            // batchAdded then wakes it at once instead of after its 100 ms wait.
            AbortAll();
            stopWorker = true;
            batchAdded.Set();
            if (worker != null)
            {
                // Blocks until the worker has left its loop.
                worker.Join();
                worker = null;
            }
        }

        /// <summary>
        /// Passes each sample of the batch through the preparing steps and queues the batch.
        /// </summary>
        public void AddBatch(Batch batch)
        {
            // The chain is built per batch from its client, mode and job list.
            var preparation = CreatePreparation(batch.ClientId, batch.ExecutionMode, batch.Jobs);
            if (batch.ExecutionMode == ExecutionMode.Overlapped)
            {
                // Appended after the chain CreatePreparation builds, so it is the last step for
                // overlapped batches; CalculateSchedule leaves this step out.
                preparation.AppendProcessor(new PrepareForRun(batch.Jobs));
            }

            // Samples are prepared before the batch is queued and the worker signalled, so the
            // worker never takes a batch whose samples are still being prepared.
            Prepare(batch, preparation);
            pendingBatches.Add(batch);
            batchAdded.Set();
        }

        /// <summary>
        /// Passes the samples through the preparing steps up to their place in the given
        /// schedule; they are not queued and do not run. DeleteSchedule empties that schedule.
        /// </summary>
        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples, JobList schedule)
        {
            // Remembered so DeleteSchedule can later free its jobs and empty it; a later call
            // replaces it.
            calculatedSchedule = schedule;
            // A temporary batch that is never added to pendingBatches, so nothing from it runs.
            var batch = Batch.Create(clientId, samples, ExecutionMode.Overlapped);
            // The CalculateSchedule step is given the caller's schedule as its job list, so the
            // samples are placed there rather than in the temporary batch.
            Prepare(batch, CreatePreparation(clientId, ExecutionMode.Overlapped, schedule));
        }

        private ISampleProcessor CreatePreparation(string clientId, ExecutionMode executionMode, JobList jobs)
        {
            // PrepareSample heads the chain and receives pendingBatches; parsing, validation and,
            // for overlapped mode, timing, settling and scheduling are appended behind it.
            var preparation = new PrepareSample(clientId, machineLayerAccess, machineStatusService, machineDataService,
                machineExecutionService, schedulerConfiguration, schedulerSettings, pendingBatches);
            preparation.AppendProcessor(new ParseSample());
            preparation.AppendProcessor(new ValidateSample());
            // Only overlapped samples get timing information and a place in a schedule; standard
            // samples run in sequence and skip these steps.
            if (executionMode == ExecutionMode.Overlapped)
            {
                preparation.AppendProcessor(new CalculateSampleTimingInfo(machineLayerAccess.GetAvailableResources()));
                preparation.AppendProcessor(new SettleAfterRun());
                preparation.AppendProcessor(new CalculateSchedule(jobs));
            }
            return preparation;
        }

        private static void Prepare(Batch batch, ISampleProcessor preparation)
        {
            // Iterates over a copy, so the batch's sample list may change while a processor runs
            // without breaking the loop.
            foreach (var sample in batch.Samples.ToList())
            {
                // A failed preparation is only logged here; the loop goes on with the next sample.
                if (!preparation.ProcessSample(sample))
                {
                    logger.Info("Sample {0} of client {1} was not prepared and does not run", sample.SampleId, batch.ClientId);
                }
            }
        }

        /// <summary>
        /// The jobs of the running and the waiting overlapped batches.
        /// </summary>
        public IEnumerable<Job> GetSchedule()
        {
            // The running batch is listed first and whatever its mode, then the waiting overlapped
            // ones.
            var batches = new List<Batch>();
            lock (syncObject)
            {
                if (currentBatch != null)
                {
                    batches.Add(currentBatch);
                }
            }
            batches.AddRange(pendingBatches.FindAll(b => b.ExecutionMode == ExecutionMode.Overlapped));
            // FindAll with an always-true predicate yields every job; SelectMany is lazy, so the
            // jobs are read when the caller enumerates, not during this call.
            return batches.SelectMany(b => b.Jobs.FindAll(j => true));
        }

        /// <summary>
        /// Empties the schedule CalculateSchedule filled and frees the resources its jobs held.
        /// </summary>
        public void DeleteSchedule()
        {
            // Read once; if CalculateSchedule replaces the field meanwhile, this call still works
            // on the schedule it read.
            var schedule = calculatedSchedule;
            if (schedule == null)
            {
                return;
            }
            // Iterates over a copy so the list may change during deallocation; Clear runs only
            // after every job has freed its resources.
            foreach (var job in schedule.ToList())
            {
                job.DeallocateResources();
            }
            schedule.Clear();
        }

        public SampleExecutionStatus GetExecutionStatus(string clientId)
        {
            var executor = currentExecutor;
            // Empty only before the first batch starts; afterwards the last executor used still
            // answers, even once it has finished.
            return executor == null ? SampleExecutionStatus.Empty : executor.GetExecutionStatus(clientId);
        }

        public SequenceStatus GetSequenceStatus(string clientId)
        {
            var executor = currentExecutor;
            // Unlike GetExecutionStatus, this gives null before the first batch starts.
            return executor == null ? null : executor.GetSequenceStatus(clientId);
        }

        public void ProcessBatch(Batch batch)
        {
            // The same as AddBatch: it prepares and queues but does not wait for the batch to run.
            AddBatch(batch);
        }

        public void StopByClientId(string clientId)
        {
            // The client's waiting batches are dropped whole, then the running executor is told to
            // stop that client's samples.
            pendingBatches.RemoveAll(b => b.ClientId == clientId);
            var executor = currentExecutor;
            if (executor != null)
            {
                executor.StopByClientId(clientId);
            }
        }

        public void AbortByClientId(string clientId)
        {
            pendingBatches.RemoveAll(b => b.ClientId == clientId);
            var executor = currentExecutor;
            if (executor != null)
            {
                executor.AbortByClientId(clientId);
            }
        }

        public void AbortByRolename(string roleName)
        {
            // A waiting batch is dropped if any one of its samples has that role, so samples of
            // other roles in the same batch go too.
            pendingBatches.RemoveAll(b => b.Samples.Any(s => s.Context.ClientRoleName == roleName));
            var executor = currentExecutor;
            if (executor != null)
            {
                executor.AbortByRolename(roleName);
            }
        }

        /// <summary>
        /// Aborts the running batch; the waiting ones run afterwards.
        /// </summary>
        public void AbortCurrentBatch()
        {
            var executor = currentExecutor;
            if (executor != null)
            {
                // Waiting batches are kept, so the worker starts the next one once the executor
                // reports it is no longer running.
                executor.AbortAll();
            }
        }

        /// <summary>
        /// Drops the waiting batches and aborts the running one.
        /// </summary>
        public void AbortAll()
        {
            // Cleared first, so the worker cannot start a waiting batch once the running one ends.
            pendingBatches.Clear();
            AbortCurrentBatch();
        }

        /// <summary>
        /// Starts the next waiting batch each time the executor is free.
        /// </summary>
        private void RunBatches()
        {
            while (!stopWorker)
            {
                // A running batch is checked again after at most 100 ms, or sooner when a batch is
                // added.
                if (IsExecutingSamples)
                {
                    batchAdded.WaitOne(100);
                    continue;
                }

                // Runs on every idle pass; after the first pass currentBatch is null and it does
                // nothing.
                FinishCurrentBatch();
                var batch = pendingBatches.GetNext();
                if (batch == null)
                {
                    batchAdded.WaitOne(100);
                    continue;
                }

                // An Overlapped batch goes to scheduleExecutor; every other mode goes to
                // sequenceExecutor.
                BatchExecutor executor = batch.ExecutionMode == ExecutionMode.Overlapped ? (BatchExecutor)scheduleExecutor : sequenceExecutor;
                // Batch and executor are set together before Run, so GetSchedule and the status
                // methods see the new batch from the moment it starts.
                lock (syncObject)
                {
                    currentBatch = batch;
                    currentExecutor = executor;
                }
                logger.Info("Running batch of client {0} ({1} samples, {2})", batch.ClientId, batch.Samples.Count, batch.ExecutionMode);
                // Whether Run blocks or returns early, the next pass waits until
                // IsExecutingSamples is false before taking another batch.
                executor.Run(batch);
            }
        }

        /// <summary>
        /// The samples of a finished batch no longer report their state.
        /// </summary>
        private void FinishCurrentBatch()
        {
            Batch finished;
            lock (syncObject)
            {
                // Taken and cleared under the lock, so GetSchedule stops listing its jobs;
                // currentExecutor stays set, so the status methods still answer for it.
                finished = currentBatch;
                currentBatch = null;
            }
            if (finished != null && sampleStateChanged != null)
            {
                foreach (var sample in finished.Samples.ToList())
                {
                    // Removes the constructor's handler from every sample of the finished batch,
                    // iterating over a copy of the list.
                    sample.SampleStateChanged -= sampleStateChanged;
                }
            }
        }
    }
}
