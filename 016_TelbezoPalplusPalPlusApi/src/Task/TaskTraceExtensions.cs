using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Adds additional utility functions to Task types that create named TaskTrace instances.
    /// </summary>
    public static class TaskTraceExtensions
    {
        /// <summary>
        /// Starts a new task like "StartNew" does. However, a name can be specified that will be used for the task.
        /// </summary>
        /// <param name="factory">Factory instance to create task from.</param>
        /// <param name="name">Name for the task.</param>
        /// <param name="action">Action to wrap into a new task.</param>
        /// <returns>A new task instance.</returns>
        public static Task StartNew(this TaskFactory factory, string name, Action action)
        {
            // The name is set after the task has already been started, so the action can begin
            // before Name is assigned.
            var task = factory.StartNew(action);
            task.Name = name;
            return task;
        }

        /// <summary>
        /// Starts a new task like "StartNew" does. However, the create task will be a trace instance and a name can be specified that will be used for the task.
        /// </summary>
        /// <param name="factory">Factory instance to create task from.</param>
        /// <param name="name">Name for the task.</param>
        /// <param name="action">Action to wrap into a new task.</param>
        /// <param name="state">State passed to the action after being run.</param>
        /// <param name="token">Token used to cascade cancelation information.</param>
        /// <param name="options">Options when creating the task e.g. (un)fair scheduling.</param>
        /// <param name="scheduler">Scheduler to use for scheduling.</param>
        /// <returns>A new task instance.</returns>
        public static Task StartNew(this TaskFactory factory, string name, Action action, Object state, CancellationToken token, TaskCreationOptions options, TaskScheduler scheduler)
        {
            // The cancellation token here is the one from this namespace, not the framework's.
            var task = factory.StartNew(action, state, token, options, scheduler);
            task.Name = name;
            return task;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <param name="task">Antecendent task to wait for.</param>
        /// <param name="name">Name for continuation task.</param>
        /// <param name="action">Action to execute after the antecendent task has terminated.</param>
        /// <returns>A new task instance.</returns>
        public static Task ContinueWith(this Task task, string name, Action<Task> action)
        {
            // The name is set after the continuation is registered; if the antecedent has already
            // finished, the continuation can run before it is named.
            var continuationTask = task.ContinueWith(action);
            continuationTask.Name = name;
            return continuationTask;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <param name="task">Antecendent task to wait for.</param>
        /// <param name="name">Name for continuation task.</param>
        /// <param name="action">Action to execute after the antecendent task has terminated.</param>
        /// <param name="scheduler">Schedule the continue action.</param>
        /// <returns>A new task instance.</returns>
        public static Task ContinueWith(this Task task, string name, Action<Task> action, TaskScheduler scheduler)
        {
            var continuationTask = task.ContinueWith(action, scheduler);
            continuationTask.Name = name;
            return continuationTask;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <typeparam name="TResult">Type of results provided by the task to continue with.</typeparam>
        /// <param name="task">Task to wait for.</param>
        /// <param name="name">Name for continuation task.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith<TResult>(this Task<TResult> task, string name, Continuation<TResult> continuation)
        {
            // Calls the ContinuationExtensions overload, so the handlers follow the PalException
            // routing rules.
            var continuationTask = task.ContinueWith(continuation);
            continuationTask.Name = name;
            return continuationTask;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <param name="task">Task to wait for.</param>
        /// <param name="name">Name for continuation task.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith(this Task task, string name, Continuation continuation)
        {
            var continuationTask = task.ContinueWith(continuation);
            continuationTask.Name = name;
            return continuationTask;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <typeparam name="TResult">Type of results provided by the task to continue with.</typeparam>
        /// <param name="task">Task to wait for.</param>
        /// <param name="name">Name for continuation task.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <param name="taskScheduler">Task scheduler to use for the following continuation task.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith<TResult>(this Task<TResult> task, string name, Continuation<TResult> continuation, TaskScheduler taskScheduler)
        {
            // The scheduler applies only to the continuation handlers, not to the antecedent task.
            var continuationTask = task.ContinueWith(continuation, taskScheduler);
            continuationTask.Name = name;
            return continuationTask;
        }

        /// <summary>
        /// Same as ContinueWith but allows to specify a name of the new task that will be used for tracing in automatic tests.
        /// </summary>
        /// <param name="task">Task to wait for.</param>
        /// <param name="name">Name for the continuation task.</param>
        /// <param name="continuation">All handler to be executed after the task has completed.</param>
        /// <param name="taskScheduler">Task scheduler to use for the following continuation task.</param>
        /// <returns>Task that allows to wait for the defined continuation handlers to be executed.</returns>
        public static Task ContinueWith(this Task task, string name, Continuation continuation, TaskScheduler taskScheduler)
        {
            var continuationTask = task.ContinueWith(continuation, taskScheduler);
            continuationTask.Name = name;
            return continuationTask;
        }
    }
}
