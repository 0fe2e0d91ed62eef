using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Connects Continuation handlers to tasks. The continuation task faults when the antecedent
    /// fails with an exception that is not a PalException, because the handler rethrows it.
    /// </summary>
    public static class ContinuationExtensions
    {
        /// <summary>
        /// Continues the task, that means, "fires and forgets" about the given task,
        /// starting a new one by defining all the handlers to be used after the task
        /// has been completed.
        /// </summary>
        /// <typeparam name="TResult">Type of results provided by the task to continue with.</typeparam>
        /// <param name="task">Task to wait for.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith<TResult>(this Task<TResult> task, Continuation<TResult> continuation)
        {
            // The same continuation is passed both as the instance and as the argument, which the
            // cast in InvokeContinuationHandler relies on.
            Action<Task<TResult>> completeAction = completedTask =>
            {
                // execute continuation handler
                continuation.InvokeContinuationHandler(completedTask, continuation);
            };

            // The continuation runs however the antecedent ends, because no continuation options
            // are given.
            return task.ContinueWith(completeAction);
        }

        /// <summary>
        /// Continues the task, that means, "fires and forgets" about the given task,
        /// starting a new one by defining all the handlers to be used after the task
        /// has been completed.
        /// </summary>
        /// <param name="task">Task to wait for.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith(this Task task, Continuation continuation)
        {
            Action<Task> completeAction = completedTask =>
            {
                // execute continuation handler
                continuation.InvokeContinuationHandler(completedTask, continuation);
            };

            return task.ContinueWith(completeAction);
        }

        /// <summary>
        /// Continues the task, that means, "fires and forgets" about the given task,
        /// starting a new one by defining all the handlers to be used after the task
        /// has been completed.
        /// </summary>
        /// <typeparam name="TResult">Type of results provided by the task to continue with.</typeparam>
        /// <param name="task">Task to wait for.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <param name="taskScheduler">Task scheduler to use for the following continuation task.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith<TResult>(this Task<TResult> task, Continuation<TResult> continuation, TaskScheduler taskScheduler)
        {
            Action<Task<TResult>> completeAction = completedTask =>
            {
                // execute continuation handler
                continuation.InvokeContinuationHandler(completedTask, continuation);
            };

            // The handlers run on the given scheduler, for example the UI scheduler.
            return task.ContinueWith(completeAction, taskScheduler);
        }

        /// <summary>
        /// Continues the task, that means, "fires and forgets" about the given task,
        /// starting a new one by defining all the handlers to be used after the task
        /// has been completed.
        /// </summary>
        /// <param name="task">Task to wait for.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <param name="taskScheduler">Task scheduler to use for the following continuation task.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith(this Task task, Continuation continuation, TaskScheduler taskScheduler)
        {
            Action<Task> completeAction = completedTask =>
            {
                // execute continuation handler
                continuation.InvokeContinuationHandler(completedTask, continuation);
            };

            return task.ContinueWith(completeAction, taskScheduler);
        }
    }
}
