using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// The samples one client hands in together, their jobs and the script cache they share.
    /// </summary>
    internal class Batch : ISampleBatch
    {
        private Batch(string clientId, IEnumerable<ISample> samples, ExecutionMode executionMode)
        {
            ClientId = clientId;
            ExecutionMode = executionMode;
            Samples = new SafeSampleList(samples);
            Jobs = new JobList();
            ScriptCache = new ScriptCache();
        }

        /// <summary>
        /// Creates the batch and makes it the samples' batch.
        /// </summary>
        public static Batch Create(string clientId, IEnumerable<ISample> samples, ExecutionMode executionMode)
        {
            var batch = new Batch(clientId, samples, executionMode);
            foreach (ISample sample in batch.Samples)
            {
                sample.Batch = sample.Context.Batch = batch;
            }
            return batch;
        }

        public string ClientId { get; private set; }

        public ExecutionMode ExecutionMode { get; private set; }

        public SafeSampleList Samples { get; private set; }

        public JobList Jobs { get; private set; }

        public IScriptCache ScriptCache { get; private set; }

        public DateTime StartTime { get; set; }

        public bool TimingRun { get; set; }

        public TimeSpan TimingRunTime { get; set; }

        /// <summary>
        /// True once every sample of the batch is in a final state.
        /// </summary>
        public bool IsFinished
        {
            get { return Samples.All(s => s.State.IsFinalState()); }
        }

        /// <summary>
        /// True when a timing run ended with a sample in error, refused or aborted.
        /// </summary>
        public bool TimingRunFailed
        {
            get { return TimingRun && Samples.Any(s => s.State == SampleState.Error || s.State == SampleState.Refused || s.State == SampleState.Aborted); }
        }

        public void Dispose()
        {
            Samples.Dispose();
        }
    }
}
