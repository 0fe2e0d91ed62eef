using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    ///     Puts a sample in the queue.
    /// </summary>
    internal class QueueSample : SampleProcessor
    {
        #region Fields
        /// <summary>
        ///     The sample queue
        /// </summary>
        private readonly ISampleQueue sampleQueue;
        #endregion

        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Telbezo.Palplus.Scheduler.Execution.QueueSample" /> class.
        /// </summary>
        /// <param name="sampleQueue">The sample queue.</param>
        public QueueSample(ISampleQueue sampleQueue)
        {
            // The queue is required; it is not null-checked here, so a null one fails only on the
            // first sample that needs queuing.
            this.sampleQueue = sampleQueue;
        }
        #endregion

        #region Methods
        /// <summary>
        ///     Processes the sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        protected override bool DoProcess(ISample sample)
        {
            // Put the sample in the print queue only if it has not already been printed...
            if (sample.State != SampleState.Printed)
            {
                // Every state except Printed is queued, and there is no uniqueness check here, so
                // processing the same sample twice enqueues it twice unless the queue rejects it.
                sampleQueue.Enqueue(sample);
            }

            return true;
        }
        #endregion
    }
}
