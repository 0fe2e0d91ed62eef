/*
 * Runs an action block that needs no robot, timed by a PassiveAction countdown that Execute starts
 * to end at the block's planned absolute end. While the block runs, a later StartTime or a longer
 * Duration adds seconds to stretchTime. When the countdown fires, any remaining stretch starts a
 * one-shot Timer that calls the finish handler again later. A shorter Duration stops the stretch
 * timer or reduces the stretch, then resets the countdown to the remaining planned time.
 */
using System;
using System.Globalization;
using System.Threading;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class NonRobotActionBlock : ActionBlock
    {
        public override int StartTime
        {
            get
            {
                return base.StartTime;
            }
            set
            {
                // Writes the base class's starttime field directly and raises no property
                // notification.
                if (starttime == value)
                    return;

                int oldValue = starttime;
                starttime = value;

                // Only a running block collects stretch, and a start moved earlier adds nothing.
                // Example: a start moved from 40 to 55 adds 15 seconds.
                if (State == ActionBlockState.Running)
                {
                    if (starttime>oldValue)
                    { 
                        int additionalStretchTime = starttime - oldValue;
                        stretchTime += additionalStretchTime;
                        ExecutionStartTime.AddSeconds(additionalStretchTime);
                    }
                }
            }
        }

        public override int Duration
        {
            get
            {
                return base.Duration;
            }
            set
            {
                if (value == duration) return;

                int oldValue = duration;

                duration = value;
                if (State == ActionBlockState.Running)
                {
                    // Example: a duration raised from 60 to 75 while running adds 15 to
                    // stretchTime.
                    if (duration > oldValue)
                    {
                        stretchTime += (duration - oldValue);
                    }
                    else if (duration < oldValue)
                    {
                        if (stretchTimer != null)
                        {
                            // Change(0, Infinite) makes the stretch timer fire at once, which
                            // calls OnActionBlockFinished on a thread-pool thread.
                            stretchTimer.Change(0, Timeout.Infinite);
                            logger.Debug(String.Format(CultureInfo.InvariantCulture, "Stretch timer stopped (duration={0} s.) {1}", stretchTime, ToLogString()));
                        }
                        else if (stretchTime > 0)
                        {
                            // With no stretch timer, the stretch shrinks by the amount cut, down
                            // to no less than zero. Example: a stretch of 10 with the duration cut
                            // by 4 leaves 6.
                            stretchTime = Math.Max(0, stretchTime - (oldValue - duration));
                        }

                        // Seconds elapsed since ExecutionStartTime. A negative value returns here,
                        // leaving the countdown unchanged and raising no notification.
                        var executedTime = (DateTime.Now - ExecutionStartTime).TotalSeconds;
                        if (executedTime < 0) return;

                        // The time still planned, made one second early and floored at zero.
                        // Example: a new duration of 30 after 12.4 seconds gives 16.6, which
                        // Convert.ToInt32 rounds to 17.
                        double newTimer = (base.Duration - executedTime) - 1;
                        if (newTimer < 0) newTimer = 0;

                        if (passiveActionTimer != null)
                        {
                            passiveActionTimer.ChangeTimer(Convert.ToInt32(newTimer));
                            // stretchTime is cleared once the countdown has been reset.
                            stretchTime = 0;
                        }
                        ActionBlock.logger.Debug(string.Format("Timer duration ({0}s.) changed. {1}", ToLogString(), newTimer));
                    }
                }
                // Fires on any change of value, whether or not the block is running, unless the
                // negative elapsed-time return above was taken.
                NotifyPropertyChanged("Duration");
            }
        }

        #region Overrides of ActionBlock

        protected override void OnActionBlockFinished(IAsyncResult asyncResult)
        {
            // Leftover stretch delays finishing, and a timer starts only if stretch minus one is
            // above one second. Example: a stretch of 11 starts a 10-second timer, while a stretch
            // of 2 gives 1, so the block finishes now.
            if (stretchTime > 0)
            {
                int restTimeInSeconds = (stretchTime - 1); // 1 second earlier will give us some time buffer
                if (restTimeInSeconds > 1)
                {
                    stretchTimer = new Timer(
                      (state) =>
                      {
                          OnActionBlockFinished(null);
                      }, null, 1000 * restTimeInSeconds, Timeout.Infinite);
                    ActionBlock.logger.Debug(String.Format(CultureInfo.InvariantCulture, "Stretch timer started (duration={0}s.) {1}", restTimeInSeconds, ToLogString()));
                    // Clearing stretchTime and the PassiveAction reference means that when the
                    // stretch timer calls back, it goes straight to the base finish unless more
                    // stretch has built up meanwhile.
                    stretchTime = 0;
                    passiveActionTimer = null;
                    return;
                }
            }

            // Runs whenever the base finish is reached, including when this call comes from the
            // stretch timer itself.
            DisposeStretchTimer();

            base.OnActionBlockFinished(asyncResult);
        }

        public override void Execute(int tick)
        {
            base.Execute(tick);
            // Countdown length in seconds from the current tick to the block's absolute end, one
            // second early and floored at zero. Example: job start 100, block EndTime 30 and tick
            // 110 give 19.
            int totalActionBlockDuration = Math.Max(0, (AssociatedJob.StartTime + EndTime) - tick - 1);
            passiveActionTimer = new PassiveAction(
              OnActionBlockFinished,
              totalActionBlockDuration);
            ActionBlock.logger.Debug(String.Format("Timer started (duration={0}s.) {1}", totalActionBlockDuration, ToLogString()));
        }

        /// <summary>
        /// Both timers are stopped before the base finish runs.
        /// </summary>
        public override void Finish()
        {
            DisposeStretchTimer();
            DisposePassiveActionTimer();
            base.Finish();
        }

        #endregion

        private void DisposeStretchTimer()
        {
            if (stretchTimer != null)
            {
                stretchTimer.Dispose();
                logger.Trace(String.Format(CultureInfo.InvariantCulture, "Stretch timer stopped (duration={0}s.) {1}", stretchTime, ToLogString()));
            }
        }

        private void DisposePassiveActionTimer()
        {
            if (passiveActionTimer != null)
            {
                passiveActionTimer.DisableTimer();
            }
        }

        #region Fields

        /// <summary>
        /// Timer for passive action.
        /// </summary>
        private PassiveAction passiveActionTimer;

        /// <summary>
        /// Timer for passive action progress.
        /// </summary>
        private Timer stretchTimer;

        /// <summary>
        /// Seconds added to the planned run time while the block is running. It is volatile because
        /// both the setters and timer callbacks on pool threads read and write it.
        /// </summary>
        private volatile int stretchTime;

        #endregion
    }
}
