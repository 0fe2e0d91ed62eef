using System;
using System.Threading;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Provides support for creating and scheduling <see cref="Task"></see> objects.
    /// </summary>
    public class TaskFactory
    {
        /// <summary>
        /// Initializes a TaskFactory instance with the default configuration.
        /// </summary>
        public TaskFactory()
        {
        }

        /// <summary>
        /// Initializes a TaskFactory instance with the default configuration.
        /// </summary>
        public TaskFactory(CancellationToken cancellationToken)
            : this(cancellationToken, TaskCreationOptions.None, TaskContinuationOptions.None, null)
        {
        }

        /// <summary>
        /// Creates a scaffold for asynchronous task execution using the specified configuration.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="creationOptions"></param>
        /// <param name="continuationOptions"></param>
        /// <param name="scheduler"></param>
        public TaskFactory(CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskContinuationOptions continuationOptions, TaskScheduler scheduler)
        {
            defaultCancellationToken = cancellationToken;
            defaultCreationOptions = creationOptions;
            defaultContinuationOptions = continuationOptions;
            defaultScheduler = scheduler;
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public Task StartNew(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // Creation options AttachedToParent let the new task join the task running on the
            // calling thread.
            return StartNewInternal(action, null, defaultCancellationToken, defaultCreationOptions, defaultScheduler ?? TaskScheduler.Current);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public Task StartNew(Action action, TaskCreationOptions options)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            return StartNewInternal(action, null, defaultCancellationToken, options, defaultScheduler ?? TaskScheduler.Current);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="token"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public Task StartNew(Action action, CancellationToken token, TaskCreationOptions options)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            return StartNewInternal(action, null, token, options, defaultScheduler ?? TaskScheduler.Current);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="token"></param>
        /// <param name="options"></param>
        /// <param name="scheduler"></param>
        /// <returns></returns>
        public Task StartNew(Action action, CancellationToken token, TaskCreationOptions options, TaskScheduler scheduler)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            return StartNewInternal(action, null, token, options, scheduler);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public Task StartNew(Action action, object state)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // This overload passes the default scheduler, falling back to Current when the factory
            // was built without a scheduler.
            return StartNewInternal(action, state, defaultCancellationToken, defaultCreationOptions, defaultScheduler ?? TaskScheduler.Current);
        }

        /// <summary>
        /// Creates and starts a task.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="state"></param>
        /// <param name="token"></param>
        /// <param name="options"></param>
        /// <param name="scheduler"></param>
        /// <returns></returns>
        public Task StartNew(Action action, object state, CancellationToken token, TaskCreationOptions options, TaskScheduler scheduler)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            return StartNewInternal(action, state, token, options, scheduler);
        }

        /// <summary>
        /// The task is started at once, so attached children are counted by the parent before they
        /// run.
        /// </summary>
        private Task StartNewInternal(Action action, object state, CancellationToken token, TaskCreationOptions options, TaskScheduler scheduler)
        {
            var task = new Task(action, state, token, options, scheduler);
            task.Start(scheduler);
            return task;
        }

        private readonly CancellationToken defaultCancellationToken;
        private readonly TaskCreationOptions defaultCreationOptions;
        private readonly TaskContinuationOptions defaultContinuationOptions;
        private readonly TaskScheduler defaultScheduler;
    }
}
