using System;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// This class encapsulates a passive action that contains (i.e. logically groups) a set of activities.
    /// A timer is started after these activities have been executed. His timer fires after the passive action
    /// has been completed and it calls a callback of one of the activities in the passive action. This way the
    /// ODA doesn't need a long timeout for the complete device service command but can instead wait for its
    /// contents.
    /// </summary>
    /// <remarks>
    /// Warning: This concept requires that except the last element in the action set always the same activity is used
    /// (there may be several in the action set).
    /// </remarks>
    internal sealed class PassiveAction
    {
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

        private bool timerFired;
        private readonly object syncRoot = new object();
        private AsyncCallback Action { get; set; }
        private Timer PassiveActionTimer { get; set; }

        public PassiveAction(AsyncCallback onActionBlockFinishedCallback, int duration)
        {
	        Action = onActionBlockFinishedCallback;
            // Duration is in seconds; the period of Timeout.Infinite makes the timer fire only
            // once.
            PassiveActionTimer = new Timer(OnTimerFires, null, 1000 * duration, Timeout.Infinite);
            logger.Debug(String.Format("New PassiveAction(duration={0}s))", duration));
        }

	    public void DisableTimer()
        {
            logger.Debug(String.Format("PassiveAction.DisableTimer() timerFired={0}", timerFired));
            // Disabling reports completion at once if the timer has not fired yet, so the callback
            // is never lost.
            Callback();
	        // After the timer has fired or been disabled, the reference is null and there is
	        // nothing to dispose.
	        var timer = PassiveActionTimer;
	        if (timer == null)
		        return;

	        timer.Dispose();
            PassiveActionTimer = null;
        }

	    internal void ChangeTimer(int newDuration)
	    {
            logger.Debug(String.Format("PassiveAction.ChangeTimer(newDurataion={0}s.)", newDuration));
			// A timer that has already fired or been disabled cannot be rescheduled; the change is
			// silently ignored.
			if (PassiveActionTimer == null)
				return;
	        // Clearing the flag lets the rescheduled firing invoke the callback again.
	        timerFired = false;
            PassiveActionTimer.Change(1000 * newDuration, Timeout.Infinite);
	    }

        private void Callback()
        {
            logger.Debug(String.Format("PassiveAction.Callback() timerFired={0}", timerFired));
            // The flag makes the callback run only once per scheduling, whichever of the timer or
            // DisableTimer gets there first.
            bool run;
            lock (syncRoot)
            {
                run = !timerFired;
                timerFired = true;
            }
            if (run)
                Action(null);
        }

        private void OnTimerFires(object o)
        {
            logger.Debug(String.Format("PassiveAction.OnTimerFires() timerFired={0})", timerFired));

            Callback();

            // The timer thread disposes of its own timer, so a later ChangeTimer or DisableTimer
            // sees null.
            var timer = PassiveActionTimer;
            if (timer != null)
            {
                timer.Dispose();
            }
            PassiveActionTimer = null;
            timerFired = true;
        }
    }
}
