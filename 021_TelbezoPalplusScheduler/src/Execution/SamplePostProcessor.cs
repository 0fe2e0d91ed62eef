/*
 * Base for post-run sample processors, which report no abort request: CheckAbortRequested always
 * returns false.
 */
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal abstract class SamplePostProcessor : SampleProcessor
    {
        protected override bool CheckAbortRequested(ISample sample)
        {
            return false;
        }
    }
}
