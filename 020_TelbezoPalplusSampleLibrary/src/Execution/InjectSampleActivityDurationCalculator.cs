/*
 * Supplies duration estimates for injection-related activities, each calculator registered under
 * an activity name through the base constructor. The two inject-sample calculators turn their
 * activity into timer and wait parameters and pass them to a shared routine. An activity carrying
 * a start timer records when that timer's default duration ends, and a later activity with a wait
 * timer and wait time uses that record to compute the real remaining time. Records live per
 * calculator instance, so a start and its wait must go through the same instance to be matched.
 * The remaining calculators return fixed values.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
	internal abstract class InjectSampleActivityDurationCalculator : ActivityDurationCalculator
	{
        /// <summary>
        /// Maps a timer id to the time the injection that started it is expected to end, which is
        /// currentTime plus the default duration at start.
        /// </summary>
        private readonly IDictionary<int, int> timerState = new Dictionary<int, int>();
	    protected int defaultInjectSampleDuration;

	    protected InjectSampleActivityDurationCalculator(string activityName, int defaultDuration)
			: base(activityName)
		{
            // Zero is allowed. A negative default would give negative durations for starts and for
            // unmatched waits.
            if (defaultDuration < 0)
                throw new ArgumentException("defaultDuration");
            defaultInjectSampleDuration = defaultDuration;
		}

		protected int CalculateDuration(ParameterAccessor<int> startTimerParameter, ParameterAccessor<int> waitTimerParameter, ParameterAccessor<double> waitTimeParameter, int currentTime)
		{
            // A start timer takes precedence even if wait parameters are also present. A wait
            // needs both timer and time, otherwise the default is returned.
            if (startTimerParameter != null)
                return StoreStartingTimerAndReturnDefaultDuration(startTimerParameter.Value, currentTime);

            if (waitTimerParameter != null && waitTimeParameter != null)
                return ConsiderStartingTimerAndReturnRealDuration(waitTimerParameter.Value, waitTimeParameter.Value, currentTime);
            return DefaultDuration();
        }

        protected int StoreStartingTimerAndReturnDefaultDuration(int startTimer, int currentTime)
        {
            // Removing first lets the same timer id be restarted, because Dictionary.Add alone
            // would throw ArgumentException on the duplicate key.
            timerState.Remove(startTimer);
            timerState.Add(startTimer, currentTime + defaultInjectSampleDuration);
            return defaultInjectSampleDuration;
        }

        protected int ConsiderStartingTimerAndReturnRealDuration(int waitTimer, double waitTime, int currentTime)
        {
            int convertedWaitTime = ConvertToSeconds(waitTime);
            int duration = defaultInjectSampleDuration;
            // An unmatched wait timer falls back to the default. A matched entry is kept, so later
            // waits on the same id read it again.
            if (timerState.ContainsKey(waitTimer))
            {
                // Example: a start at 100 with default 18 stores 118. A wait at 110 whose time
                // converts to 30 gives 118 - 110 + 30 = 38, while a wait at 200 gives -52, which
                // is clamped to 0.
                duration = timerState[waitTimer] - currentTime + convertedWaitTime;
                if (duration < 0)
                    duration = 0;
            }
            return duration;
        }

        protected int DefaultDuration()
        {
            return defaultInjectSampleDuration;
        }
	}

    internal class InjectSampleGcActivityDurationCalculator : InjectSampleActivityDurationCalculator
    {
        public InjectSampleGcActivityDurationCalculator()
            : base("InjectSampleGC", 18)
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var injectSampleGc = ActivityFactory.Create<InjectSampleGC>(activityData);
            return CalculateDuration(injectSampleGc.Timer, injectSampleGc.WaitTimer, injectSampleGc.WaitTime, currentTime);
        }
    }

    /// <summary>
    /// Differs from the InjectSampleGC calculator only in the activity type created and the
    /// registered name. Both use 18 as the default.
    /// </summary>
    internal class FastInjectSampleGcActivityDurationCalculator : InjectSampleActivityDurationCalculator
    {
        public FastInjectSampleGcActivityDurationCalculator()
            : base("FastInjectSampleGC", 18)
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            var injectSampleGc = ActivityFactory.Create<FastInjectSampleGC>(activityData);
            return CalculateDuration(injectSampleGc.Timer, injectSampleGc.WaitTimer, injectSampleGc.WaitTime, currentTime);
        }
    }

    internal class TransportVialHomeActivityDurationCalculator : ActivityDurationCalculator
    {
        public TransportVialHomeActivityDurationCalculator()
            : base("TransportVialHome")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            // Fixed value. activityData and currentTime are ignored, as in every constant
            // calculator in this file.
            return 14;
        }
    }

    internal class MoveToHomeActivityDurationCalculator : ActivityDurationCalculator
    {
        public MoveToHomeActivityDurationCalculator()
            : base("MoveToHome")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 4;
        }
    }

    internal class StartSpmeDesorbActivityDurationCalculator : ActivityDurationCalculator
    {
        public StartSpmeDesorbActivityDurationCalculator()
            : base("StartSpmeDesorb")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 10;
        }
    }

    internal class StopSpmeDesorbActivityDurationCalculator : ActivityDurationCalculator
    {
        public StopSpmeDesorbActivityDurationCalculator()
            : base("StopSpmeDesorb")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 3;
        }
    }

    internal class StartSpmeInjectActivityDurationCalculator : ActivityDurationCalculator
    {
        public StartSpmeInjectActivityDurationCalculator()
            : base("StartSpmeInject")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 8;
        }
    }

    internal class StopSpmeInjectActivityDurationCalculator : ActivityDurationCalculator
    {
        public StopSpmeInjectActivityDurationCalculator()
            : base("StopSpmeInject")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 3;
        }
    }

    internal class StartSpmeAdsorbActivityDurationCalculator : ActivityDurationCalculator
    {
        public StartSpmeAdsorbActivityDurationCalculator()
            : base("StartSpmeAdsorb")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 20;
        }
    }

    internal class StopSpmeAdsorbActivityDurationCalculator : ActivityDurationCalculator
    {
        public StopSpmeAdsorbActivityDurationCalculator()
            : base("StopSpmeAdsorb")
        {
        }

        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            return 3;
        }
    }
}
