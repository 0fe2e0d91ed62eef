using System;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary;
using NLog;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Executor which allows to stop sequences by client id
    /// </summary>
    internal class SequenceExecutor : BatchExecutor
    {
        #region Fields

        /// <summary>
        /// Used to log messages using nlog.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.Execution.SequenceExecutor");

        /// <summary>
        /// Currently executed batch
        /// </summary>
        private Batch currentBatch;

        /// <summary>
        /// List of all local samples
        /// </summary>
        private readonly LocalSampleList sampleList;

        /// <summary>
        /// The sample executor
        /// </summary>
        private readonly SampleListExecutor sampleListExecutor;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceExecutor"/> class.
        /// </summary>
        /// <param name="localSampleList">The local sample list.</param>
        /// <param name="sampleExecutor">The sample executor</param>
        public SequenceExecutor(LocalSampleList localSampleList, SampleListExecutor sampleExecutor)
        {
            this.sampleList = localSampleList;
            this.sampleListExecutor = sampleExecutor;
            // Subscribing here ties this executor's batch state to the sample executor's events
            // for its whole lifetime; nothing in this class unsubscribes.
            this.sampleListExecutor.SampleQueueFinished += this.OnSampleQueueFinished;
            this.sampleListExecutor.SampleFinished += this.OnSampleFinished;
        }

        #region Public methods

        /// <summary>
        /// Runs the specified sample list.
        /// </summary>
        /// <param name="batch">The samples to execute.</param>
        public override void Run(Batch batch)
        {
            // IsRunning is set before the samples are queued and only reset when the sample queue
            // reports it has finished.
            this.IsRunning = true;
            batch.StartTime = DateTime.Now;
            this.currentBatch = batch;
            // Iterates over a copy because OnSampleFinished removes samples from batch.Samples,
            // possibly while this loop is still enqueuing.
            foreach (var sample in batch.Samples.ToList())
            {
                this.sampleList.Enqueue(sample);
            }
        }

        /// <summary>
        /// Aborts all samples.
        /// </summary>
        public override void AbortAll()
        {
            // Queued samples are stopped first, so the queue cannot hand a new sample to the
            // executor after the running one is aborted.
            this.sampleList.StopAllSamples();
            // The running sample is read once into a local so the null check and the abort act on
            // the same instance.
            var sample = this.sampleListExecutor.CurrentlyRunningSample;
            if (sample != null)
            {
                this.sampleListExecutor.AbortCurrentlyRunningSample(sample);
            }
        }

        /// <summary>
        /// Aborts all samples from specified client.
        /// </summary>
        /// <param name="clientId">The client id of the role questioning the execution.</param>
        public override void AbortByClientId(string clientId)
        {
            // Queued samples of the client are stopped before the running one is checked, so no
            // sample of that client gets started in between.
            this.sampleList.StopSpecificSamples(clientId);
            var sample = this.sampleListExecutor.CurrentlyRunningSample;
            // Only the running sample owned by this client is aborted; a sample of another client
            // keeps running.
            if (sample != null && sample.AssignedClientId == clientId)
            {
                this.sampleListExecutor.AbortCurrentlyRunningSample(sample);
            }
        }

        /// <summary>
        /// Aborts all samples from specified role.
        /// </summary>
        /// <param name="roleName">
        /// The name of the role questioning the execution.
        /// </param>
        public override void AbortByRolename(string roleName)
        {
            this.sampleList.StopSamplesByRole(roleName);
            var sample = this.sampleListExecutor.CurrentlyRunningSample;
            // Matching is done on the role name in the sample context, not on the client id, so
            // every client sharing the role is affected.
            if (sample != null && sample.Context.ClientRoleName == roleName)
            {
                this.sampleListExecutor.AbortCurrentlyRunningSample(sample);
            }
        }

        /// <summary>
        /// Stops all running samples only if it has the given client id.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        public override void StopByClientId(string clientId)
        {
            // Unlike AbortByClientId, the currently running sample is left to finish; only queued
            // samples are stopped.
            this.sampleList.StopSpecificSamples(clientId);
        }

        /// <summary>
        /// Gets the sample execution status.
        /// </summary>
        /// <param name="clientId">The client id of the role questioning the execution.</param>
        /// <returns>
        /// Returns the sample execution status object.
        /// </returns>
        public override SampleExecutionStatus GetExecutionStatus(string clientId)
        {
            var isRunning = SampleExecutionStatus.Empty;
            // With no running sample the result is SampleExecutionStatus.Empty even when samples
            // of the client are still queued.
            if (this.sampleList != null && this.sampleList.RunningSampleCount > 0)
            {
                var sampleStateInfoContainer = new List<SampleStateInfo>();
                var samples = this.sampleList.GetAll(clientId).ToList();

                // The running sample is not part of GetAll, so it is appended only when it belongs
                // to the asking client.
                if (this.sampleList.RunningSampleCount > 0 && this.sampleList.RunningSample.AssignedClientId == clientId)
                {
                    samples.Add(this.sampleList.RunningSample);
                }

                if (samples.Any())
                {
                    foreach (var sampleStateInfo in samples)
                    {
                        sampleStateInfoContainer.Add(new SampleStateInfo(clientId, sampleStateInfo.SampleId, sampleStateInfo.State));
                    }

                    // The start time is taken from the first collected sample's batch, which is
                    // the queued list before the running sample.
                    isRunning = new SampleExecutionStatus
                    {
                        IsRunning = true,
                        SampleStates = sampleStateInfoContainer,
                        ExecutionStartTime = samples.ElementAt(0).Batch.StartTime
                    };
                }
            }

            return isRunning;
        }

        /// <summary>
        /// Gets the current sequence state.
        /// </summary>
        /// <param name="clientId">The client id of the role questioning the execution.</param>
        /// <returns>
        /// Always null.
        /// </returns>
        public override SequenceStatus GetSequenceStatus(string clientId)
        {
            return null;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Resets the IsRunning flag on event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arg.</param>
        private void OnSampleQueueFinished(object sender, EventArgs e)
        {
            // Clearing the batch makes later SampleFinished events leave samples undisposed and in
            // no batch list.
            this.currentBatch = null;
            this.IsRunning = false;
        }

        /// <summary>
        /// Disposes the sample on sample finished event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arg.</param>
        private void OnSampleFinished(object sender, SampleEventArgs e)
        {
            if (this.currentBatch != null)
            {
                // The sample is removed from the batch before being disposed, so the batch never
                // holds a disposed sample.
                this.currentBatch.Samples.Remove(e.Sample);
                e.Sample.Dispose();
            }
        }

        #endregion Private methods
    }
}
