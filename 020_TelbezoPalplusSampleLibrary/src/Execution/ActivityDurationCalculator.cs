namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using System;
    using System.Collections.Generic;

    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusObjects;
    using Telbezo.Palplus.PalPlusObjects.Activities;

    /// <summary>
    /// Abstract base class for activity duration calculators.
    /// </summary>
    public abstract class ActivityDurationCalculator
    {
        /// <summary>
        /// Set through the property in the static constructor, so it starts at 10, not 0.
        /// </summary>
        private static int defaultActivityDuration;
        /// <summary>
        /// Created once and shared by all callers; each activity type has one instance with its own
        /// name.
        /// </summary>
        private static readonly IList<ActivityDurationCalculator> calculators;

        /// <summary>
        /// Initializes static members of the <see cref="ActivityDurationCalculator"/> class.
        /// </summary>
        static ActivityDurationCalculator()
        {
            // The setter is used so the same check applies to the starting value.
            DefaultActivityDuration = 10;
            calculators = new List<ActivityDurationCalculator>
            {
                new AspirateSyringeActivityDurationCalculator(),
                new BeepActivityDurationCalculator(),
                new ChangeToolActivityDurationCalculator(),
                new EmptySyringeActivtyDurationCalulator(),
                new FastInjectSampleGcActivityDurationCalculator(),
                new InjectSampleGcActivityDurationCalculator(),
                new LeaveObjectActivityDurationCalculator(),
                new MoveToHomeActivityDurationCalculator(),
                new MoveToObjectActivityDurationCalculator(),
                new PenetrateObjectActivityDurationCalculator(),
                new SetAgitatorActivityDurationCalculator(),
                new SetTemperatureActivityDurationCalculator(),
                new StartSpmeAdsorbActivityDurationCalculator(),
                new StartSpmeDesorbActivityDurationCalculator(),
                new StartSpmeInjectActivityDurationCalculator(),
                new StopSpmeAdsorbActivityDurationCalculator(),
                new StopSpmeDesorbActivityDurationCalculator(),
                new StopSpmeInjectActivityDurationCalculator(),
                new StartPurgeSyringeActivityDurationCalculator(),
                new StartTimerActivityDurationCalculator(),
                new StopPurgeSyringeActivityDurationCalculator(),
                new TransportVialActivityDurationCalculator(),
                new TransportVialHomeActivityDurationCalculator(),
                new WaitActivityDurationCalculator(),
                new WaitForSyncSignalActivityDurationCalculator(),
                new WaitForTimerActivityDurationCalculator(),
                new FillingStrokesActivityDurationCalculator()
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityDurationCalculator"/> class.
        /// </summary>
        /// <param name="activityName">The activity name</param>
        protected ActivityDurationCalculator(string activityName)
        {
            ActivityName = activityName;
        }

        /// <summary>
        /// Gets the activity duration calculators.
        /// </summary>
        /// <returns>The activity duration calculators</returns>
        public static IList<ActivityDurationCalculator> CreateCalculators()
        {
            return calculators;
        }

        /// <summary>
        /// Gets or sets the default activity duration.
        /// </summary>
        public static int DefaultActivityDuration
        {
            get
            {
                return defaultActivityDuration;
            }

            set
            {
                // Zero is allowed; only negative values are rejected.
                if (value < 0)
                {
                    throw new ArgumentException("may be larger or equal 0", "value");
                }

                defaultActivityDuration = value;
            }
        }

        /// <summary>
        /// Gets the activity name.
        /// </summary>
        internal string ActivityName { get; private set; }

        /// <summary>
        /// Calculates the activity duration for the specified activity parameters.
        /// </summary>
        /// <param name="activityData">An activity.</param>
        /// <param name="currentTime">The curent time.</param>
        /// <returns>The time the specified activity will need to finish (in seconds).</returns>
        public abstract int CalculateDuration(IActivityData activityData, int currentTime);

        /// <summary>
        /// Converts the specified time into seconds
        /// </summary>
        /// <param name="parameter">The time parameter.</param>
        /// <returns>The time in seconds.</returns>
        protected static int ConvertToSeconds(ParameterAccessor<double> parameter)
        {
            return ConvertToSeconds(parameter.QuantityValue.ValueSI);
        }

        /// <summary>
        /// Converts the specified time into seconds
        /// </summary>
        /// <param name="timeInSeconds">The time value in 's'.</param>
        /// <returns>The time in seconds.</returns>
        protected static int ConvertToSeconds(double timeInSeconds)
        {
            return Convert.ToInt32(timeInSeconds);
        }
    }
}
