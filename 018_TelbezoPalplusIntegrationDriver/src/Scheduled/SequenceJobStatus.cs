/*
 * Holds one job's id together with a calculator for its remaining time, which is built from the
 * instrument's end time and the clock offset. The remaining time is recomputed on each read, so
 * repeated reads by the one-second timer show it decreasing.
 */
namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
    using System;

    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;

    public class SequenceJobStatus
    {
        private readonly JobEndTimeCaclulator _caclulator;

        public readonly string JobId;

        /// <summary>
        /// Placeholder status with the id "None" and a calculator built without an end time.
        /// </summary>
        internal SequenceJobStatus()
        {
            JobId = "None";
            _caclulator = new JobEndTimeCaclulator();
        }

        internal SequenceJobStatus(string jobSampleId, DateTime endTime, double timeOffset)
        {
            JobId = jobSampleId;
            _caclulator = new JobEndTimeCaclulator(endTime, timeOffset);
        }

        public TimeSpan RemainingTime
        {
            get
            {
                return _caclulator.RemainingTime;
            }
        }

        public override string ToString()
        {
            // The remaining time is recomputed here as well, so the text reflects the moment
            // ToString is called.
            return string.Format("{0} remains:{1}", JobId, _caclulator.RemainingTime);
        }
    }
}
