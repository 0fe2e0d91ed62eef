using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using System.Linq;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
    /// <summary>
    /// Extension for providing access to the user control utilities collectors.
    /// </summary>
    public static class UserControlCollectorsServiceExtension
    {
        /// <summary>
        /// Gets a single user control data collector.
        /// </summary>
        /// <param name="sourceSchedulerService">The source scheduler service.</param>
        /// <returns>The data for a single user control</returns>
        public static TrayStatusControlCollector GetUserControlTrayStatusCollector(this IPalPlusSchedulerService sourceSchedulerService)
        {
            // The collector is subscribed to job updates before it is handed out, so it fills
            // itself without further calls.
            var collector = new TrayStatusControlCollector();
            collector.Activate(sourceSchedulerService);

            return collector;
        }
    }

    /// <summary>
    /// Class providing access to some specialized tasks.
    /// </summary>
    public class ControlsHelper
    {
        /// <summary>
        /// Creates a sample position history entry from a sample info.
        /// </summary>
        /// <param name="info">The sample info.</param>
        /// <returns>A sample position history entry.</returns>
        public static SamplePositionHistory CreateHistoryUpdateEntry(IPalPlusJobInfo info)
        {
            // Maps a job state to a vial state; unknown and created jobs both show as Unknown.
            if (info.JobState == PalPlusSampleState.Unknown || info.JobState == PalPlusSampleState.Created)
            {
                return SamplePositionHistory.Create(VialStates.Unknown, info.JobId);
            }
            else if (info.JobState == PalPlusSampleState.Queued)
            {
                return SamplePositionHistory.Create(VialStates.Queued, info.JobId);
            }
            else if (info.JobState == PalPlusSampleState.Running)
            {
                return SamplePositionHistory.Create(VialStates.Running, info.JobId);
            }
            else if (info.JobState == PalPlusSampleState.Done || info.JobState == PalPlusSampleState.Refused || info.JobState == PalPlusSampleState.Aborted)
            {
                // Failed is the default so refused and aborted jobs show as failed even with no
                // error text.
                VialStates state = VialStates.Failed;

                StringBuilder resultBuilder = new StringBuilder();
                StringBuilder errorMessageBuilder = new StringBuilder();

                if (info.HasError)
                {
                    // Error parts are appended without separators, e.g. "Error:xRuntime:y".
                    errorMessageBuilder.AppendFormat("Error:{0}", info.ErrorMessage);
                    state = VialStates.Failed;
                }

                if (!string.IsNullOrEmpty(info.RuntimeError))
                {
                    errorMessageBuilder.AppendFormat("Runtime:{0}", info.RuntimeError);
                    state = VialStates.Failed;
                }
                if (!string.IsNullOrEmpty(info.ProcessingError))
                {
                    errorMessageBuilder.AppendFormat("Processing:{0}", info.ProcessingError);
                    state = VialStates.Failed;
                }
                if (!string.IsNullOrEmpty(info.ValidationError))
                {
                    errorMessageBuilder.AppendFormat("Validation:{0}", info.ValidationError);
                    state = VialStates.Failed;
                }

                if (info.JobState == PalPlusSampleState.Done && info.JobResult != PalPlusSampleResult.Failed)
                {
                    state = VialStates.Successful;
                    // The result text is fetched only for successful jobs, so failed entries carry
                    // an empty result.
                    resultBuilder.Append(info.RetrieveResult());
                }

                return SamplePositionHistory.Create(state, info.JobId, resultBuilder.ToString(), errorMessageBuilder.ToString(), info.GetExecutionLog());
            }

            // Any state not listed above yields null, which is then passed on to the collector as
            // the history.
            return null;
        }
    }

    /// <summary>
    /// Collector for updating the states of the tray control.
    /// </summary>
    /// <remarks>
    /// <para>The collector can be updated directly using the sample position or location.</para>
    /// <para>The <see cref="UserControlCollectorsServiceExtension.GetUserControlTrayStatusCollector"/> method provides a convenience version that will autmatically react to job updates.</para>
    /// </remarks>
    public class TrayStatusControlCollector : ControlDataCollector
    {
        private IPalPlusSchedulerService schedulerService;

        internal TrayStatusControlCollector() : base()
        {
        }

        /// <summary>
        /// The finalizer unsubscribes from the scheduler, but it only runs once the collector is
        /// unreachable; call Deactivate to stop updates at a known point.
        /// </summary>
        ~TrayStatusControlCollector()
        {
            this.Deactivate();
        }

        /// <summary>
        /// Activates the specified scheduler service.
        /// </summary>
        /// <param name="schedulerService">The scheduler service.</param>
        public void Activate(IPalPlusSchedulerService schedulerService)
        {
            this.schedulerService = schedulerService;

            schedulerService.JobUpdated += schedulerService_JobUpdated;
        }

        /// <summary>
        /// Deactivates the collector
        /// </summary>
        public void Deactivate()
        {
            // Safe to call before Activate, since no scheduler is set then.
            if (this.schedulerService != null)
            {
                this.schedulerService.JobUpdated -= this.schedulerService_JobUpdated;
            }
        }

        /// <summary>
        /// Runs on whatever thread raises JobUpdated.
        /// </summary>
        void schedulerService_JobUpdated(object sender, JobEventArgs e)
        {
            this.Update(e.JobInfo);
        }

        #region Updates

        /// <summary>
        /// Updates the tray control.
        /// </summary>
        /// <param name="location">The sample location.</param>
        /// <param name="history">The history information.</param>
        public void Update(string location, SamplePositionHistory history)
        {
            this.Add(location, history);
        }

        /// <summary>
        /// Updates a single sample for a given state.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <param name="history">The state.</param>
        public void Update(ISamplePosition sample, SamplePositionHistory history)
        {
            this.Add(sample.Location, history);
        }

        /// <summary>
        /// Updates a single sample for driect update mode.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <param name="jobUpdate">The job update.</param>
        internal void Update(ISamplePosition sample, IPalPlusJobInfo jobUpdate)
        {
            var history = ControlsHelper.CreateHistoryUpdateEntry(jobUpdate);

            this.Update(sample, history);
        }

        /// <summary>
        /// Updates an entire tray.
        /// </summary>
        /// <param name="jobUpdate">The job update.</param>
        internal void Update(IPalPlusJobInfo jobUpdate)
        {
            ISamplePosition position = jobUpdate.SampleLocation;

            // Jobs without a sample location cannot be placed on the tray and are ignored.
            if (position != null)
            {
                this.Update(position, jobUpdate);
            }
        }
        #endregion
    }
}
