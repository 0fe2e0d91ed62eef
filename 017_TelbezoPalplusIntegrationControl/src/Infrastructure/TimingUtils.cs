/*
 * Formats second counts as text and works out when a sample ends from its timing information. The
 * end time is the sample's start plus the chosen action block's start and duration, minus the
 * first block's start, so block offsets count from the first block. GetEndTime takes the last
 * block in list order, while GetEndTimeInSeconds takes the block that ends latest.
 */
using System;
using Telbezo.Palplus.SampleLibrary;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Integration.Controls.Infrastructure
{
    public class TimingUtils
    {
        public static string GetTimeFromSeconds(int seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);

            // Days are folded into the hours, so 90061 seconds (1 day, 1 h, 1 min, 1 s) becomes
            // "25:01:01".
            return string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours + (time.Days * 24), time.Minutes, time.Seconds);
        }

        public static string GetEndTime(ISampleTimingInformation sampleTimingInfo)
        {
            if (sampleTimingInfo == null)
            {
                return string.Empty;
            }

            // ActionBlocks must not be empty, because First and Last throw on an empty sequence.
            // Example: start 100, first block at 10, last block at 50 for 20 gives 100+50+20-10 =
            // 160, shown as "00:02:40".
            var endTime = sampleTimingInfo.StartTime +
                          sampleTimingInfo.ActionBlocks.Last().StartTime +
                          sampleTimingInfo.ActionBlocks.Last().Duration -
                          sampleTimingInfo.ActionBlocks.First().StartTime;

            var duration = TimeSpan.FromSeconds(endTime);

            return string.Format("{0:00}:{1:00}:{2:00}", duration.Hours, duration.Minutes, duration.Seconds);
        }

        public static int GetEndTimeInSeconds(ISampleTimingInformation sampleTimingInfo)
        {
            if (sampleTimingInfo == null)
                return 0;

            var actionBlockTimingInformation = GetLastActionBlockTiming(sampleTimingInfo);

            var endTime = sampleTimingInfo.StartTime +
                          actionBlockTimingInformation.StartTime +
                          actionBlockTimingInformation.Duration -
                          sampleTimingInfo.ActionBlocks.First().StartTime;

            return endTime;
        }

        public static string FormatSeconds(int seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);

            // 3725 gives "01 hour(s) 02 min. 05 s.", 65 gives "01 min. 05 s." and 5 gives "5s.".
            if (time.Hours + (time.Days * 24) > 0)
            {
                return String.Format("{0:D2} hour(s) {1:D2} min. {2:D2} s.", time.Hours + (time.Days * 24),
                                     time.Minutes, time.Seconds);
            }

            if (time.Minutes > 0)
            {
                return String.Format("{0:D2} min. {1:D2} s.", time.Minutes, time.Seconds);
            }

            return String.Format("{0}s.", time.Seconds);
        }

        public static string FormatTime(DateTime dateTime)
        {
            return dateTime.ToString("HH:mm:ss");
        }

        public static string GetTotalRunTime(IList<ISampleTimingInformation> sampleTimings)
        {
            if (sampleTimings == null)
                return string.Empty;

            var runTime = String.Empty;

            if (sampleTimings.Count > 0)
            {
                // Only the last sample in the list is used for the run time, and an empty list
                // gives an empty string.
                var lastSampleTiming = sampleTimings[sampleTimings.Count - 1];

                runTime = GetEndTime(lastSampleTiming);
            }

            return runTime;
        }

        /// <summary>
        /// Returns the block with the largest start plus duration, with ties keeping the earlier
        /// block, or null when no block ends after 0.
        /// </summary>
        private static IActionBlockTimingInformation GetLastActionBlockTiming(
            ISampleTimingInformation sampleTimingInformation)
        {
            IActionBlockTimingInformation actionBlockTimingInformation = null;

            var largestEndTime = 0;

            foreach (var actionBlockTiming in sampleTimingInformation.ActionBlocks)
            {
                var endTime = actionBlockTiming.StartTime + actionBlockTiming.Duration;

                if (endTime > largestEndTime)
                {
                    largestEndTime = endTime;
                    actionBlockTimingInformation = actionBlockTiming;
                }
            }

            return actionBlockTimingInformation;
        }
    }
}
