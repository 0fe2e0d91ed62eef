/*
 * Passes a jittering action block and its elapsed time to the configured IJitterStrategy, and does
 * nothing when no strategy is set.
 */
using Telbezo.Palplus.SampleLibrary.TimingInformation;
namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class JitterTherapist
    {
        public IJitterStrategy JitterStrategy { get; set; }

        public void HandleJitter(ActionBlock jitteringActionBlock, System.TimeSpan elapsedTime)
        {
            if (this.JitterStrategy != null)
            {
                this.JitterStrategy.HandleJitter(jitteringActionBlock, elapsedTime);
            }
        }
   }
}
