/*
 * Runs a Windows service that checks a named global auto-reset event once per second and, when
 * another process sets it, stops and restarts the service named "AnalystService". On success it
 * sets a second named event. OnStart creates both events and loosens their access rights before
 * starting the timer, so the timer callback never sees a null event. TimerFired pauses the timer
 * for the whole restart and re-arms it in a finally block, so restarts never overlap. The static
 * client class reports whether the restarter is up by testing whether the request event can be
 * opened.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace JaldaVo.Acquisition
{
    public class AnalystServiceRestarter: ServiceBase
    {
        /// <summary>
        /// The Global\ prefix puts both events in the machine-wide namespace, so processes in any
        /// session reach the same kernel objects by these names.
        /// </summary>
        public static readonly string RestartEventName   = @"Global\AnalystServiceRestarter.DoIt";
        public static readonly string RestartedEventName = @"Global\AnalystServiceRestarter.Done";

        private Timer mTimer;
        /// <summary>
        /// Auto-reset means a check with WaitOne(0) consumes the signal, so one Set by a client
        /// triggers exactly one restart.
        /// </summary>
        private EventWaitHandle mMustRestartEvent;
        private EventWaitHandle mWasRestartedEvent;
        private readonly TimeSpan mCheckInterval;


        public AnalystServiceRestarter()
        {
            ServiceName = "AnalystServiceRestarter";
            // A request set by a client is noticed within about one second.
            mCheckInterval = TimeSpan.FromSeconds(1);
        }


        protected override void OnStart(string[] args)
        {
            // If an event with this name already exists, the constructor opens it instead of
            // creating a new one.
            mMustRestartEvent = new EventWaitHandle(false, EventResetMode.AutoReset, RestartEventName);
            // Authenticated users get rights to set and wait on the event, so processes under
            // other accounts than the service's can request a restart.
            mMustRestartEvent.SetAccessControl(GetAccessRightsDefinition());

            mWasRestartedEvent = new EventWaitHandle(false, EventResetMode.AutoReset, RestartedEventName);
            mWasRestartedEvent.SetAccessControl(GetAccessRightsDefinition());

            // A due time of zero makes the first check run at once, then every mCheckInterval on a
            // thread-pool thread.
            mTimer = new Timer(TimerFired, null, TimeSpan.Zero, mCheckInterval);
        }


        private static EventWaitHandleSecurity GetAccessRightsDefinition()
        {
            EventWaitHandleSecurity security = new EventWaitHandleSecurity();
            SecurityIdentifier authUser = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
            // Modify covers Set and Reset, and Synchronize covers waiting, which together are what
            // a client needs to request a restart and wait for Done.
            security.AddAccessRule(new EventWaitHandleAccessRule(authUser, EventWaitHandleRights.Modify|EventWaitHandleRights.Synchronize, AccessControlType.Allow));
            return security;
        }


        private void TimerFired(object state)
        {
            // A timeout of zero returns at once, and it returns true only when a request is
            // pending.
            if (mMustRestartEvent.WaitOne(0))
            {
                // Stopping the timer keeps later callbacks out while a restart runs, which can
                // take more than 40 seconds.
                mTimer.Change(Timeout.Infinite, Timeout.Infinite);
                try
                {
                    using (ServiceController analystService = new ServiceController("AnalystService"))
                    {
                        EventLog.WriteEntry("Stopping AnalystService", System.Diagnostics.EventLogEntryType.Information);
                        // If AnalystService cannot be stopped and is not already stopped, nothing
                        // is restarted and Done is never signalled.
                        if (analystService.CanStop || analystService.Status == ServiceControllerStatus.Stopped)
                        {
                            if (analystService.CanStop)
                                analystService.Stop();
                            // If the service has not stopped within 20 seconds, WaitForStatus
                            // throws, and the catch below logs it.
                            analystService.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(20));
                            if (analystService.Status != ServiceControllerStatus.Stopped)
                            {
                                EventLog.WriteEntry("AnalystService did not stop", System.Diagnostics.EventLogEntryType.Warning);
                            }
                            Thread.Sleep(1000);
                            analystService.Start();
                            analystService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                            if (analystService.Status == ServiceControllerStatus.Running)
                            {
                                EventLog.WriteEntry("AnalystService successfully restarted", System.Diagnostics.EventLogEntryType.Information);
                                // Done is set only after Running is confirmed, so a client waiting
                                // on it gets no signal on a failure or an exception.
                                mWasRestartedEvent.Set();
                            }
                            else
                            {
                                EventLog.WriteEntry("AnalystService could not be restarted", System.Diagnostics.EventLogEntryType.Error);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    EventLog.WriteEntry("Exception: " + exception.Message);
                }
                finally
                {
                    // Re-arming with a due time of zero resumes checking at once after success,
                    // failure or exception. This also picks up a request that was set during the
                    // restart.
                    mTimer.Change(TimeSpan.Zero, mCheckInterval);
                }
            }
        }


        protected override void OnStop()
        {
            // The timer is disposed before the events that its callback reads.
            mTimer.Dispose();
            mMustRestartEvent.Dispose();
            mWasRestartedEvent.Dispose();
        }
    }

    public static class AnalystServiceRestarterClient
    {
        public static  bool ServiceIsRunning
        {
            get
            {
                try
                {
                    // The handle is opened only to test that the event exists, and it is closed at
                    // once.
                    using (EventWaitHandle.OpenExisting(AnalystServiceRestarter.RestartEventName))
                    {
                        return true;
                    }
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                // A missing event and a refused open are both reported as not running.
                return false;
            }
        }
    }
}
