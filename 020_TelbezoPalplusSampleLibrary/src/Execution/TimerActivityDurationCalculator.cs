/*
 * Measures timer activities. A StartTimer activity records the current time under its timer id in
 * a static dictionary shared by every subclass instance, and a later WaitForTimer activity
 * consumes that record to return the wait time still remaining.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
    internal abstract class TimerActivityDurationCalculator : ActivityDurationCalculator
    {
        protected static IDictionary<int, int> startedTimers = new Dictionary<int, int>();
        protected TimerActivityDurationCalculator(string activityName)
            : base(activityName)
        {
        }
    }

    internal class StartTimerActivityDurationCalculator : TimerActivityDurationCalculator
    {
        public StartTimerActivityDurationCalculator()
            : base("StartTimer")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var startTimer = ActivityFactory.Create<StartTimer>(activityData);
            int id = startTimer.Timer.Value;
            // Remove then Add, so restarting a running timer overwrites its start time instead of
            // throwing on the duplicate key.
            startedTimers.Remove(id);
            startedTimers.Add(id, currentTime);
            return 0;
        }
    }

    internal class WaitForTimerActivityDurationCalculator : TimerActivityDurationCalculator
    {
        public WaitForTimerActivityDurationCalculator()
            : base("WaitForTimer")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var waitForTimer = ActivityFactory.Create<WaitForTimer>(activityData);
            int defaultWaitTime = ConvertToSeconds(waitForTimer.Time);
            int id = waitForTimer.Timer.Value;
            // A wait on an unstarted or already consumed timer takes no time.
            if (!startedTimers.ContainsKey(id))
                return 0;
            int startTime = startedTimers[id];
            startedTimers.Remove(id);
            // Example: a timer started at 50 with wait time 30 and reached at 60 gives 20. Reached
            // at 100, it gives -20, which is clamped to 0.
            int duration = startTime - currentTime + defaultWaitTime;
            if (duration < 0)
                duration = 0;
            return duration;
        }
    }
}
