using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    ///     A sample queue
    /// </summary>
    public interface ISampleQueue
    {
        #region Methods
        /// <summary>
        ///     Determines whether the specified sample is unique.
        /// </summary>
        /// <param name="sample">The sample.</param>
        /// <returns><c>true</c> if the sample is unique; otherwise, <c>false</c>.</returns>
        bool IsSampleUnique(ISample sample);

        /// <summary>
        ///     Enqueues the specified sample.
        /// </summary>
        /// <param name="sample">The sample.</param>
        void Enqueue(ISample sample);
        #endregion
    }
}
