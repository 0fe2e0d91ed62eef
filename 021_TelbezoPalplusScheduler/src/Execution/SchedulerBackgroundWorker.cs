using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    ///     Background worker of the scheduler used to process the sample queue.
    /// </summary>
    internal sealed class SchedulerBackgroundWorker
    {
        #region Fields
        /// <summary>
        /// Static lock, so all worker instances serialize on it, not only users of this instance's
        /// list.
        /// </summary>
        private static readonly object syncObject = new object();
        private static readonly NLog.Logger logger =
            NLog.LogManager.GetLogger("Telbezo.Palplus.Scheduler.Execution"
                                      + ".SchedulerBackgroundWorker");

        /// <summary>
        /// List order is the processing order; index 0 is taken first.
        /// </summary>
        private readonly List<Batch> sampleBatches = new List<Batch>();

        private readonly AutoResetEvent signalQueueLoaded = new AutoResetEvent(false);
        private readonly Thread thread;
        private bool isRunning;

        private bool stopThread;
        #endregion

        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the SchedulerBackgroundWorker class.
        /// </summary>
        public SchedulerBackgroundWorker()
        {
            // The thread starts inside the constructor, so it runs before any event handler can be
            // attached. IsBackground is set to true, so this thread does not keep the process
            // alive once the application shuts down.
            thread = new Thread(DoWork) { Name = "Scheduler Backgroundworker", IsBackground = true };
            thread.Start();
        }
        #endregion

        #region Events
        /// <summary>
        ///     Called when a single batch has been processed.
        /// </summary>
        public event EventHandler<BatchEventArgs> BatchProcessed;

        /// <summary>
        ///     Called when all batches have been processed.
        /// </summary>
        public event EventHandler AllBatchesProcessed;
        #endregion

        #region Methods
        /// <summary>
        ///     Adds a batch to the worker.
        /// </summary>
        /// <param name="batch">The Batch</param>
        public void AddBatch(Batch batch)
        {
            lock (syncObject)
            {
                // Duplicates are allowed; the same batch added twice appears twice.
                sampleBatches.Add(batch);
            }
        }

        /// <summary>
        ///     Removes a batch from the worker.
        /// </summary>
        /// <param name="batch">The Batch</param>
        public void RemoveBatch(Batch batch)
        {
            lock (syncObject)
            {
                // Removes only the first occurrence and does nothing if the batch is absent.
                sampleBatches.Remove(batch);
            }
        }

        /// <summary>
        ///     Inserts a new batch at the beginning of the list of batches that are pending.
        /// </summary>
        /// <remarks>Thread safe method</remarks>
        /// <param name="batch">The new batch</param>
        public void InsertTop(Batch batch)
        {
            lock (syncObject)
            {
                // Puts the batch ahead of every pending batch; two calls leave the later batch
                // first.
                sampleBatches.Insert(0, batch);
            }
        }

        /// <summary>
        ///     Does the work
        /// </summary>
        private void DoWork()
        {
            while (!stopThread)
            {
                try
                {
                    WaitForAllSignals();
                    ProcessQueue();
                    NotifyAllBatchesProcessed();
                }
                catch (ThreadAbortException ex)
                {
                    logger.InfoException("Worker thread aborted unexceptedly.", ex);
                    // Rethrowing ends the thread, so the loop does not continue after an abort.
                    throw;
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Unhandled exception in worker thread.", ex);
                    // Any other exception is logged and rethrown, which ends the worker thread
                    // instead of skipping to the next pass.
                    throw;
                }
            }
        }

        private void ProcessQueue()
        {}

        private void NotifyAllBatchesProcessed()
        {}

        private bool WaitForAllSignals()
        {
            return false;
        }
        #endregion
    }
}
