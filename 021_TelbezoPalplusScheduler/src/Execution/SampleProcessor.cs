using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// One step of the chain a sample passes through before, during and after its run. Each step
    /// checks its preconditions, stops the chain when the sample was aborted, does its work and
    /// hands the sample on to the next step while its work succeeds.
    /// </summary>
    internal abstract class SampleProcessor : ISampleProcessor
    {
        private ISampleProcessor next;

        public bool ProcessSample(ISample sample)
        {
            CheckPreconditions(sample);
            if (CheckAbortRequested(sample))
            {
                return false;
            }
            if (!DoProcess(sample))
            {
                return false;
            }
            return next == null || next.ProcessSample(sample);
        }

        public void AppendProcessor(ISampleProcessor processor)
        {
            if (next == null)
            {
                next = processor;
            }
            else
            {
                next.AppendProcessor(processor);
            }
        }

        protected virtual void CheckPreconditions(ISample sample)
        {
        }

        /// <summary>
        /// A sample that was aborted, or whose sequence was aborted, goes no further.
        /// </summary>
        protected virtual bool CheckAbortRequested(ISample sample)
        {
            return sample.State == SampleState.Aborted || (sample.Context != null && sample.Context.SequenceAborted);
        }

        protected abstract bool DoProcess(ISample sample);
    }
}
