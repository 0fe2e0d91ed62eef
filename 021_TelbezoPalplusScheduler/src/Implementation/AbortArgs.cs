/*
 * Pairs a sample with an abort reason in a plain mutable data holder.
 */
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public enum AbortReason
    {
        Error,
        User,
        Terminal
    }

    public class AbortArgs
    {
        /// <summary>
        /// Neither argument is checked, so Sample may be null.
        /// </summary>
        public AbortArgs(ISample sample, AbortReason reason) {
            Sample = sample;
            Reason = reason;
        }

        public ISample Sample { get; set; }

        public AbortReason Reason { get; set; }
    }
}
