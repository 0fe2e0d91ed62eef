/*
 * Runs a sample on a background worker thread that wraps the synchronous strategy, using two
 * auto-reset events as a handshake with the script. The events are handed to the sample's parser
 * environment, so the running script and the callers share them. The first Run or RunAsync creates
 * and starts the worker. Later calls signal waitInWaitoverlap so a paused script can continue. Run
 * then blocks on waitUntilWaitoverlap until the script pauses again or the worker finishes. When
 * the sample is no longer Running after a resumed Run, the events are closed and the thread
 * reference is cleared.
 */
using System;
using NLog;
using System.Threading;
using Telbezo.Palplus.Base.Exceptions;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    internal sealed class SampleExecutionStrategyAsynchronous : SampleExecutionStrategy
    {
        #region fields
        /// <summary>
        /// The worker sets this after the synchronous run returns, and the parser environment also
        /// receives it, so callers of Run wake on either signal.
        /// </summary>
        private readonly AutoResetEvent waitUntilWaitoverlap = new AutoResetEvent(false);
        /// <summary>
        /// Setting this lets a script that is waiting in the parser environment carry on; Run,
        /// RunAsync and Abort all use it.
        /// </summary>
        private readonly AutoResetEvent waitInWaitoverlap = new AutoResetEvent(false);
        private readonly SampleExecutionStrategySynchronous syncStrategy = new SampleExecutionStrategySynchronous();
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Implementation.SampleExecutionStrategyAsynchronous");
        private Thread workerThread;
        /// <summary>Sample which arrived via the arguments</summary>
        private ISample threadArgumentSample;
        private AsyncCallback onActionBlockFinishedCallback;
        private AsyncCallback onSampleFinishedCallback;
        #endregion

        #region methods
        #region public
        public override void Run(ISample theSample)
        {
            // Makes the check and creation of the worker atomic, so two concurrent first calls
            // cannot start two threads; the resume path below runs outside the lock.
            lock (this)
            {
                if (this.workerThread == null)
                {
                    CreateAndStartThread(theSample);
                    // The first call blocks here until the worker or the script sets the event.
                    this.waitUntilWaitoverlap.WaitOne();
                    return;
                }
            }
            // Only a Running sample can be resumed; otherwise this throws before any event is
            // touched.
            if (theSample.State != SampleState.Running)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Sample's state must be running, but is {0}", theSample.State));
            }
            this.waitInWaitoverlap.Set();
            this.waitUntilWaitoverlap.WaitOne();
            // A sample that left Running after the resume has finished, so the handshake is torn
            // down and the worker reference cleared.
            if (theSample.State != SampleState.Running)
            {
                this.waitInWaitoverlap.Close();
                this.waitUntilWaitoverlap.Close();
                this.workerThread = null;
            }
        }
        /// <summary>
        /// The callback is stored on both the strategy and the parser environment before any thread
        /// starts, so the worker sees it from its first step. Unlike Run, a sample that is not
        /// Running is skipped without an error, and the call never waits.
        /// </summary>
        public override void RunAsync(ISample theSample, AsyncCallback onActionBlockFinishedCallback)
        {
            this.onActionBlockFinishedCallback = onActionBlockFinishedCallback;
            theSample.ParserEnvironment.OnActionBlockFinishedCallback = onActionBlockFinishedCallback;

            lock (this)
            {
                if (this.workerThread == null)
                {
                    CreateAndStartThread(theSample);
                    return;
                }
            }
            if (theSample.State != SampleState.Running)
            {
                return;
            }
            this.waitInWaitoverlap.Set();
        }

        /// <summary>
        /// Callers hold the lock on this instance. The events and threadArgumentSample are set
        /// before Start because the worker reads them as soon as it runs.
        /// </summary>
        private void CreateAndStartThread(ISample theSample)
        {
            this.workerThread = new Thread(DoRun);
            // A background thread does not keep the process alive at shutdown.
            this.workerThread.IsBackground = true;
            this.workerThread.Name = string.Format(CultureInfo.InvariantCulture, "Script Execution, Client ID: {0} ,Sample ID: {1}", theSample.AssignedClientId, theSample.SampleId);
            theSample.ParserEnvironment.WaitUntilWaitoverlap = this.waitUntilWaitoverlap;
            theSample.ParserEnvironment.WaitInWaitoverlap = this.waitInWaitoverlap;
            this.threadArgumentSample = theSample;
            this.workerThread.Start();
        }

        /// <summary>
        /// Only releases a script that is waiting on the event; a script that is executing is not
        /// interrupted by this call.
        /// </summary>
        public override void Abort()
        {
            waitInWaitoverlap.Set();
        }
        #endregion

        #region private
        /// <summary>
        /// Logs any escaping exception as fatal and rethrows; an unhandled exception on a thread
        /// ends the process.
        /// </summary>
        private void DoRun()
        {
            try
            {
                this.DoRunInternal();
            }
            catch (Exception ex)
            {
                logger.FatalException("Unhandled exception occurred.", ex);
                throw;
            }
        }
        /// <summary>
        /// Order matters: the blocked Run caller is released first, then the action-block callback
        /// runs, then the finished callback if the sample left Running, and EndExecution comes
        /// last.
        /// </summary>
        private void DoRunInternal()
        {
            if (this.threadArgumentSample == null)
            {
                throw new ArgumentException("this.threadArgumentSample is null");
            }
            ISample sample = this.threadArgumentSample;
            syncStrategy.Run(sample);
            waitUntilWaitoverlap.Set();
            if (this.onActionBlockFinishedCallback != null)
            {
                onActionBlockFinishedCallback(null);
            }
            if (onSampleFinishedCallback != null && sample.State != SampleState.Running)
            {
                onSampleFinishedCallback(null);
            }
            sample.EndExecution();
        }
        #endregion
        #endregion
    }
}
