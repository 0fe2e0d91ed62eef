namespace Sysalin.Utils
{
    /// <summary>
    /// A reusable result for an operation that completed at once with a typed value in Context.
    /// </summary>
    internal class SyncCompleteResultBase<T> : SyncCompleteResult
    {
        public new T Context { get; set; }

        /// <summary>
        /// Releases the value, so the result can serve the next call.
        /// </summary>
        public void End()
        {
            Context = default(T);
        }
    }
}
