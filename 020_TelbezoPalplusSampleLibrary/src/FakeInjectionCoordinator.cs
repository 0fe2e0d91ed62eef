/*
 * Holds back a sample failure until the chromatograph's injection signal has been set, and reports
 * the failure only afterwards. MarkForFakeInjection records the exception and which waits are
 * needed, announces the fake injection and then suppresses further status messages.
 * WaitForCsAndCdsDoFakeInjectionAndExit must be called after that: it lifts the suppression and,
 * for non-command samples, waits for the chromatograph and the CDS, waits the configured delay and
 * sets the signal. A CSObjectCoordinator built from the same services supplies the role lookups,
 * signals and readiness checks, and activities run through the base helper in the caller's
 * session.
 */
namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Resources;
    using NLog;
    using Gc = Telbezo.Palplus.PalPlusObjects.MachineObjects.GC;

    public class FakeInjectionCoordinator : MachineAccessHelper
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.FakeInjectionCoordinator");

        private readonly CSObjectCoordinator csObjectCoordinator;
        /// <summary>
        /// Set to true only by MarkForFakeInjection.
        /// </summary>
        private bool isMarkedForFakeInjection;
        private bool isCommandSample;
        private bool hasToWaitForChromatographBeforeStart;
        private bool hasToWaitForCdsBeforeStart;
        /// <summary>
        /// Failure recorded at marking. It is thrown again at the end of the sequence, or becomes
        /// the inner exception when the sequence itself fails.
        /// </summary>
        private PalException occurredException;
        private readonly ActivityFactory activityFactory;
        private readonly StatusMessenger statusMessenger;
        private readonly string clientId;

        /// <summary>
        /// Becomes true only after the SetSignal activity for the injection has returned.
        /// </summary>
        public bool FakeInjectionPerformed { get; set; }

        public FakeInjectionCoordinator(
            IMachineDataService dataService,
            IMachineExecutionService executionService,
            StatusMessenger statusMessenger,
            string clientId)
            : base(dataService, executionService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            if (executionService == null)
            {
                throw new ArgumentNullException("executionService");
            }

            if (statusMessenger == null)
            {
                throw new ArgumentNullException("statusMessenger");
            }

            this.activityFactory = new ActivityFactory(dataService);
            this.csObjectCoordinator = new CSObjectCoordinator(dataService, executionService);
            this.statusMessenger = statusMessenger;
            // clientId is not checked here; it tags every status message this object emits.
            this.clientId = clientId;
        }

        public void MarkForFakeInjection(
            PalException newOccurredException, 
            bool newIsCommandSample, 
            bool hasToWaitForChromatograph, 
            bool hasToWaitForCds)
        {
            if (newOccurredException == null)
            {
                throw new ArgumentNullException("newOccurredException");
            }

            this.isMarkedForFakeInjection = true;
            this.occurredException = newOccurredException;
            this.isCommandSample = newIsCommandSample;
            this.hasToWaitForChromatographBeforeStart = hasToWaitForChromatograph;
            this.hasToWaitForCdsBeforeStart = hasToWaitForCds;

            // The announcement is emitted before suppression is turned on. Later status messages
            // stay suppressed until WaitForCsAndCdsDoFakeInjectionAndExit starts.
            this.statusMessenger.EmitStatusMessage(MessagesKeys.Scheduler_FakeInjection_AnnounceFakeInjection, this.clientId);

            this.statusMessenger.SuppressStatusMessages = true;
        }

        public bool IsMarkedForFakeInjection()
        {
            return this.isMarkedForFakeInjection;
        }

        public void WaitForCsAndCdsDoFakeInjectionAndExit(
            IActivitySession activitySession,
            string roleName,
            string clientId,
            ILogger executionLogger)
        {
            if (executionLogger == null)
            {
                throw new ArgumentNullException("executionLogger");
            }

            // Suppression is lifted first, even when nothing is marked, so the waiting messages
            // below can be seen.
            this.statusMessenger.SuppressStatusMessages = false;

            try
            {
                // Once marked, this method never returns normally: it ends by throwing either the
                // recorded exception or an error that wraps it.
                if (!this.IsMarkedForFakeInjection())
                {
                    return;
                }

                if (this.isCommandSample)
                {
                    // Command samples get the recorded exception back at once, with no waiting and
                    // no injection; the catch below rethrows it unchanged.
                    throw this.occurredException;
                }

                // The order matters: the chromatograph and the CDS must be ready before the delay
                // starts, and the injection signal is set only after the delay.
                this.WaitForChromatographReadyIfNecessary(activitySession, roleName, executionLogger);

                this.WaitForCdsReadyIfNecessary(clientId, executionLogger);

                this.WaitFakeInjectionDelay(activitySession, roleName, executionLogger);

                this.DoFakeInjection(activitySession, roleName, executionLogger);
            }
            catch (PalException e)
            {
                if (this.isCommandSample)
                {
                    throw;
                }

                // For other samples, any PalException from the steps is logged and replaced by
                // PalActivityRuntimeError. Its message carries the new failure's text and its
                // inner exception is the recorded one. Exceptions that are not PalException pass
                // through.
                logger.ErrorException("Fake injection failed due to PalException", e);
                var errorMessage = "Fake Injection failed: {0}".FormatInvariant(e.Message);
                throw new PalActivityRuntimeError(
                    errorMessage,
                    PalError.MachineObject,
                    this.occurredException,
                    MessagesKeys.Scheduler_FakeInjectionFailed);
            }

            // Reached only after a successful fake injection; the run still ends with the original
            // failure.
            throw this.occurredException;
        }

        private void WaitFakeInjectionDelay(IActivitySession activitySession, string roleName, ILogger executionLogger)
        {
            var csObject = this.csObjectCoordinator.GetCSObjectWithParametersFromRole(roleName);

            if (csObject == null)
            {
                throw new PalOperationFailedException("No CS Object with given role '{0}'".FormatInvariant(roleName));
            }

            // This default is kept when the object is neither GC nor LC.
            var fakeInjectionDelay = 5d;
            if (csObject.DescriptionName == "GCDescription")
            {
                var gcObject = MachineObjectFactory.Create<Gc>(csObject);
                fakeInjectionDelay = gcObject.FakeInjectionDelay.Value;
            }
            else if (csObject.DescriptionName == "LCDescription")
            {
                var lcObject = MachineObjectFactory.Create<LC>(csObject);
                fakeInjectionDelay = lcObject.FakeInjectionDelay.Value;
            }

            // Delays under 0.1 are skipped: 0.05 returns here, while 0.1 goes on to a Wait
            // activity of 0.1.
            if (fakeInjectionDelay < 0.1)
            {
                return;
            }

            this.statusMessenger.EmitStatusMessageAndWriteToExecutionLog(
                MessagesKeys.Scheduler_FakeInjection_WaitFakeInjectionDelay,
                executionLogger, new List<object> { fakeInjectionDelay }, this.clientId);

            var waitActivity = this.activityFactory.Create<Wait>();
            waitActivity.Time.Value = fakeInjectionDelay;
            // The Wait activity gets a null logger; the delay has already been written to the
            // execution log just above.
            this.CallActivity(activitySession, waitActivity, null);
        }

        private void WaitForChromatographReadyIfNecessary(
            IActivitySession activitySession,
            string roleName,
            ILogger executionLogger)
        {
            // The condition short-circuits, so when no wait was requested the readiness check, and
            // the lookup it needs, never runs.
            if (this.hasToWaitForChromatographBeforeStart &&
                !this.csObjectCoordinator.IsCSReady(roleName))
            {
                this.statusMessenger.EmitStatusMessageAndWriteToExecutionLog(
                    MessagesKeys.Scheduler_FakeInjection_WaitForChromatograph,
                    executionLogger, new List<object> { roleName }, this.clientId);

                this.csObjectCoordinator.WaitForCSReady(activitySession, roleName, executionLogger);
            }
        }

        private void WaitForCdsReadyIfNecessary(
            string clientId,
            ILogger executionLogger)
        {
            // Readiness is checked for the clientId argument, while the status message goes out
            // under the id given at construction.
            if (this.hasToWaitForCdsBeforeStart &&
                !this.csObjectCoordinator.IsCdsReady(clientId))
            {
                this.statusMessenger.EmitStatusMessageAndWriteToExecutionLog(
                    MessagesKeys.Scheduler_FakeInjection_WaitForCds, executionLogger, new List<object>(), this.clientId);

                this.csObjectCoordinator.WaitForCdsReady(clientId);
            }
        }

        private void DoFakeInjection(
            IActivitySession activitySession,
            string roleName,
            ILogger executionLogger)
        {
            if (executionLogger == null)
            {
                throw new ArgumentNullException("executionLogger");
            }

            // Gives the Injected signal for a GC object or the FakeInjectionSignal for an LC
            // object; null means the role lookup failed.
            var vialInfo = this.csObjectCoordinator.GetInjectedSignalFromSample(roleName);

            if (vialInfo == null)
            {
                throw new PalOperationFailedException("No signal for fake injection provided.");
            }

            this.statusMessenger.EmitStatusMessageAndWriteToExecutionLog(
                MessagesKeys.Scheduler_DoFakeInjection,
                executionLogger,
                new List<object> { vialInfo.ObjectName }, 
                this.clientId);

            // The fake injection is reported to the execution log before the signal is set, so it
            // is logged even when setting the signal fails.
            executionLogger.ReportFakeInjection();

            var robotActivity = this.activityFactory.Create<SetSignal>();
            robotActivity.Signal.Value = vialInfo;
            this.CallActivity(activitySession, robotActivity, executionLogger);

            logger.Info(string.Format("Fake injection performed on '{0}'", vialInfo.ObjectName));
            this.FakeInjectionPerformed = true;
        }
    }
}
