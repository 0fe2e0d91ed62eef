namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Base class for continuations.
    /// </summary>
    public abstract class ContinuationBase
    {
        /// <summary>
        /// Invokes the continuation function associated with the given continuation for the terminated task.
        /// </summary>
        /// <param name="terminatedTask">The task that has terminated.</param>
        /// <param name="continuation">The continuation to get the continuation function from.</param>
        protected internal abstract void InvokeContinuationHandler(Task terminatedTask, ContinuationBase continuation);
    }
}
