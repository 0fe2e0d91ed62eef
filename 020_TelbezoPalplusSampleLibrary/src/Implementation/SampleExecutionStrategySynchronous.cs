/*
 * Runs one sample's script to completion on the calling thread. It opens an activity session,
 * parses and validates the script if that has not been done, and executes the syntax tree, then
 * maps the outcome to a final state. Exceptions are sorted into user abort, PAL runtime error and
 * unexpected failure. Each of these picks the new state and may trigger cleanup, and unexpected
 * ones are rethrown after reporting. Handling, finalizing the status and closing the session for
 * all instances are serialized by one static lock. RunAsync throws, and Abort does nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
using System.Globalization;
using Telbezo.Palplus.Base.Performance;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    internal sealed class SampleExecutionStrategySynchronous : SampleExecutionStrategy
    {
        #region fields
        /// <summary>
        /// Static, so termination of different samples run by different instances never
        /// interleaves.
        /// </summary>
        private static readonly object synchronizeSampleTermination = new object();
        #endregion

        #region methods
        #region public
        /// <summary>
        /// Ends with FinalizeRun and CloseActivitySession in the finally block on every path,
        /// including the rethrown unexpected exception.
        /// </summary>
        public override void Run(ISample theSample)
        {
            // Starts as Error, so FinalizeRun gets a failure state unless a later step assigns
            // another.
            SampleState newState = SampleState.Error;

            try
            {
                try
                {
                    // If opening fails, the finally block still runs; CloseActivitySession
                    // tolerates a null session.
                    OpenActivitySession(theSample);
                    // Parsing happens only once; on failure the state that parsing left on the
                    // sample is kept as newState before the exception is thrown.
                    if (!theSample.Script.IsParsed && !theSample.Script.Parse(theSample.Context))
                    {
                        newState = theSample.State;
                        throw new PalSchedulerException("Parsing of sample script failed.");
                    }

                    // Validation is skipped when the parsed script is already validated; on
                    // failure the sample's current state is kept, as with parsing.
                    if (!theSample.Script.ParsedScript.IsValidated
                        && !theSample.Script.Validate(theSample.Context))
                    {
                        newState = theSample.State;
                        throw new PalSchedulerException("Validation of sample script failed.");
                    }
                    LogPerformanceCounters(theSample);
                    newState = ExecuteSample(theSample);
                }
                catch (PalAbortActivityException)
                {
                    lock (synchronizeSampleTermination)
                    {
                        newState = HandleAbortSample(theSample);
                    }
                }
                catch (PalException e)
                {
                    lock (synchronizeSampleTermination)
                    {
                        newState = HandlePalException(theSample, e);
                    }
                }
                catch (Exception e)
                {
                    // The sample is reported and newState becomes Error; the rethrow leaves the
                    // finally block to finalize with that state.
                    newState = ReportGeneralException(theSample, e);
                    throw;
                }
            }
            finally
            {
                lock (synchronizeSampleTermination)
                {
                    FinalizeRun(theSample, newState);
                    CloseActivitySession(theSample);
                }
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Finishes pending action blocks if the job ended early, then fires the status trigger
        /// that matches newState. A PalException from these steps is logged, and the sample is
        /// forced to Error unless it is already in a final state.
        /// </summary>
        private static void FinalizeRun(ISample theSample, SampleState newState)
        {
            try
            {
                nLogger.Info(string.Format("Finalizing run. Sample.{0}.NewState={1}", theSample.SampleId, newState));
                // The job counts as unfinished here; pending blocks are finished as aborted when
                // the outcome is Aborted, Error, Refused, or Done with an exception raised from
                // the script.
                if (!theSample.TimingInformation.IsDone)
                {
                    // Job finished prematurely for one of the following reasons:
                    // - FinishAndObserve was called with abort
                    if (newState == SampleState.Aborted ||
                        newState == SampleState.Error ||
                        newState == SampleState.Refused ||
                        // - Machine returned excessively un-correct term-info
                        (newState == SampleState.Done && theSample.Context.ExceptionRaisedFromScript))
                    // - or the reason is unknown (theSample.State
                    //    could be set to Error somewhere but then an exception might 
                    //    have not been thrown -> we cannot check for theSample.State)
                    {
                        FinishPendingActionBlocksAndNotifyObservers(theSample, true);
                    }
                }
                // Only Aborted, Error and Done fire a trigger; for example, Refused or Deleted
                // leave the status object unchanged.
                switch (newState)
                {
                    case SampleState.Aborted:
                        theSample.Status.Abort();
                        break;

                    case SampleState.Error:
                        theSample.Status.ExecutionTimeError();
                        break;

                    case SampleState.Done:
                        theSample.Status.EndExecution();
                        break;
                }
            }
            catch(PalException e)
            {
                if (!theSample.State.IsFinalState())
                {
                    theSample.ParserEnvironment.ExecutionLogger.Error(
                        "Exception while finishing the sample", e);
                    theSample.State = SampleState.Error;
                }
            }
        }

        public override void RunAsync(ISample theSample, AsyncCallback onActionBlockFinishedCallback)
        {
            throw new NotSupportedException("Asynchronous execution is not supported by the synchronous strategy.");
        }

        public override void Abort()
        {
            // nothing to do
        }

        /// <summary>
        /// Deleted and Refused samples return their state without running. An overlappable
        /// environment needs timing information with at least one action block, or the sample is
        /// refused. Otherwise the status moves to executing, the syntax tree is visited, and Done
        /// is returned.
        /// </summary>
        private static SampleState ExecuteSample(ISample theSample)
        {
            if (theSample.State == SampleState.Deleted ||
                theSample.State == SampleState.Refused)
            {
                return theSample.State;
            }

            if (theSample.Context.ParserEnvironment.IsOverlappable)
            {
                if (theSample.Context.ParserEnvironment.TimingInformation == null || theSample.Context.ParserEnvironment.TimingInformation.ActionBlocks.Count == 0)
                {
                    theSample.Refuse("passed samples contains at least one overlapping sample, but timing information is missing");
                    return theSample.State;
                }
            }

            theSample.Status.Execute();
            // Falls back to the sample id when the display name is null or empty.
            string name = (string.IsNullOrEmpty(theSample.DisplayName)) ? theSample.SampleId : theSample.DisplayName;
            theSample.ExecutionLogger.Summary(string.Format(CultureInfo.InvariantCulture, "Executing Sample '{0}' with method '{1}'", name, theSample.Script.MethodName));

            nLogger.Info(string.Format(CultureInfo.InvariantCulture, "Start Executing Sample CDS: {0}, SampleID: '{1}', DisplayName: '{2}', MethodName: '{3}'",
                theSample.AssignedClientId, theSample.SampleId, theSample.DisplayName, theSample.Script.MethodName));

            theSample.ExecutionLogger.IncreaseIndentationLevel();
            ExecutorVisitor executor = new ExecutorVisitor(theSample.Context);
            ((AbstractSyntaxTree.Node)theSample.Script.ParsedScript.SyntaxTree.Root).Visit(executor, null);
            // An abort requested during the traversal is raised only after it completes, and Run
            // turns it into Aborted.
            if (theSample.ParserEnvironment.RequestAbort)
            {
                throw new PalAbortActivityException();
            }
            theSample.ExecutionLogger.DecreaseIndentationLevel();
            // With a return value of 42 the summary reads "Sample finished successfully, returning
            // '42'".
            string retValMessage = " finished successfully";
            if (theSample.ParserEnvironment.ScriptReturnValue != null)
            {
                retValMessage += string.Format(CultureInfo.InvariantCulture, ", returning '{0}'",
                                               theSample.ParserEnvironment.ScriptReturnValue);
            }
            theSample.ExecutionLogger.Summary("Sample" + retValMessage);
            theSample.ParserEnvironment.ExecutionLogger.ReturnValue(
                theSample.ParserEnvironment.ScriptReturnValue);

            return SampleState.Done;
        }

        /// <summary>
        /// Cleanup runs only when AutomaticResetOnAbort is set; the result is always Aborted.
        /// </summary>
        private static SampleState HandleAbortSample(ISample theSample)
        {
            theSample.ExecutionLogger.Summary("Sample aborted due to a user initiated abort");

            if (theSample.Context.SchedulerSettings.AutomaticResetOnAbort)
            {
                CleanupAfterSample(theSample);
            }
            return SampleState.Aborted;
        }

        /// <summary>
        /// A Refused sample returns at once without logging. Otherwise the error is logged, with
        /// the exception only when debug logging is enabled. The context's error reaction strategy
        /// picks the state, optional cleanup follows, and the exception is stored on the parser
        /// environment.
        /// </summary>
        private static SampleState HandlePalException(ISample theSample, PalException e)
        {
            if (theSample.State == SampleState.Refused)
            {
                return SampleState.Refused;
            }
            SampleExecutionLoggerBase executionLogger = theSample.Context.ExecutionLogger as SampleExecutionLoggerBase;
            if (executionLogger != null && executionLogger.IsDebugEnabled)
            {
                theSample.Context.ExecutionLogger.Error("Runtime error while executing sample. " + e.Message,
                                                        e);
            }
            else
            {
                theSample.Context.ExecutionLogger.Error("Runtime error while executing sample. " + e.Message);
            }
            theSample.Context.ExecutionLogger.Summary("Sample aborted due to a runtime error");
            ErrorReactionMode errorReactionMode = theSample.Context.GetErrorReactionStrategy();
            SampleState newState = errorReactionMode.HandlePalExceptionAtEndOfSample(theSample, e);

            // The state is checked again because the error reaction strategy may have refused the
            // sample.
            if (theSample.Context.SchedulerSettings.AutomaticResetOnError && theSample.State != SampleState.Refused)
            {
                CleanupAfterSample(theSample);
            }

            theSample.Context.ParserEnvironment.OccurredException = e;
            return newState;
        }

        /// <summary>
        /// Nothing happens when the parser environment has no timing information; otherwise the
        /// sample's job is finished with the given abort flag.
        /// </summary>
        private static void FinishPendingActionBlocksAndNotifyObservers(ISample theSample, bool abortedOrError)
        {
            if (theSample.Context.ParserEnvironment.TimingInformation == null)
            {
                return;
            }
            TimingInformation.Job job = theSample.TimingInformation;
            job.Finish(abortedOrError);
        }
        /// <summary>Reset after action</summary>
        private static void CleanupAfterSample(ISample theSample)
        {
            // Skipped when the sample suppresses cleanup. Under the environment's activity lock it
            // marks cleanup in progress, resets through the cleanup coordinator on the sample's
            // session, and frees the incubator places held for this client and sample.
            if (!theSample.SuppressAnyCleanupAndReset)
            {
                lock (theSample.ParserEnvironment.LockForSynchronousExecutionOfActivities)
                {
                    theSample.ParserEnvironment.CleaningUp = true;
                    CleanupCoordinator cleanup = theSample.ParserEnvironment.CleanupCoordinator;
                    nLogger.Debug(string.Format("Calling ResetAfterSample from Sample {0}", theSample.SampleId));
                    cleanup.ResetAfterSample(theSample.Context.ActivitySession, theSample.ExecutionLogger);

                    IncubatorResourceHandler incubatorResources = IncubatorResourceHandler.Instance();
                    incubatorResources.FreeAllPlaces(theSample.AssignedClientId,theSample.SampleId);
                }
            }
        }

        private static SampleState ReportGeneralException(ISample theSample, Exception e)
        {
            theSample.ExecutionLogger.Summary("Sample aborted due to an unexpected error");
            theSample.ExecutionLogger.Error("Unexpected exception caught while executing sample", e);
            return SampleState.Error;
        }

        /// <summary>
        /// Every generic reading goes into one info line, for example "GCTotalMemory: 123 | Current
        /// Sample.Id='S1'", while only GCTotalMemory is also sent to the performance logger.
        /// </summary>
        private static void LogPerformanceCounters(ISample sample)
        {
            StringBuilder counterMessage = new StringBuilder();
            IEnumerable<PerformanceReading> performanceCounters = PerformanceDataCollector.Instance.ReadPerformanceData(PerformanceCounterCategory.Generic).Readings;
            foreach (PerformanceReading performanceCounter in performanceCounters)
            {
                if (performanceCounter.PerformanceCounter.Name == "GCTotalMemory")
                {
                    PerformanceLogger.LogPerformanceCounter(performanceCounter, string.Format("Sample.Id='{0}'", sample.SampleId));
                }
                counterMessage.Append(string.Format("{0}: {1} | ", performanceCounter.PerformanceCounter.Name, performanceCounter.ValueAsString));
            }
            counterMessage.Append(string.Format("Current Sample.Id='{0}'", sample.SampleId));
            nLogger.Info(counterMessage);
        }

        /// <summary>
        /// The session is stored on the context before the status messenger receives it, so later
        /// calls find it there.
        /// </summary>
        private void OpenActivitySession(ISample sample)
        {
            sample.Context.ActivitySession = sample.Context.MachineLayerAccess.BeginActivitySession(MachineAccessHelper.SchedulerClientId, RobotResources.Robot, sample.Context.ParserEnvironment.AssignedDisplayName);
            // Pass Activity Session to Status Messenger so that each status message comes with the status messenger as its source
            sample.Context.ParserEnvironment.StatusMessenger.AssignActivitySession(sample.Context.ActivitySession);
        }

        /// <summary>
        /// Disposes the session and clears it, so a second call does nothing.
        /// </summary>
        private void CloseActivitySession(ISample sample)
        {
            if (sample.Context.ActivitySession != null)
            {
                sample.Context.ActivitySession.Dispose();
                sample.Context.ActivitySession = null;
            }
        }
        #endregion
        #endregion
    }
}
