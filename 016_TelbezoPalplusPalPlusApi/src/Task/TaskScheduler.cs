/*
 * Runs Task objects on a background worker and settles their completion. QueueTask marks a task
 * WaitingToRun and hands it to the base Start. RunAsync makes the task the thread's current task
 * and runs it through OnProcessTask, where DispatchCallback sends its action through the
 * scheduler's SynchronizationContext. Success, failure and refusal all end in OnCompleteTask,
 * which holds a lock shared by all schedulers. It walks up from the task through its parents,
 * terminating those with no active children, queuing their waiting continuations, and closing
 * those with no active continuations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Provides services to manage the execution of one or more Tasks.
    /// </summary>
    public class TaskScheduler : BackgroundWorker
    {
        protected TaskScheduler(SynchronizationContext synchronizationContext)
            : base(synchronizationContext)
        {
            // Enabled starts true because DispatchCallback skips every callback while it is false.
            Enabled = true;
        }

        /// <summary>
        /// Creates a TaskScheduler corresponding to the current SynchronizationContext.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">
        /// There is no synchronization context associated with the current thread, meaning the current SynchronizationContext cannot be accessed.
        /// </exception>
        public static TaskScheduler FromCurrentSynchronizationContext()
        {
            // Wraps the calling thread's context, so task actions and callbacks are later run
            // through that context's Send.
            var context = SynchronizationContext.Current;
            if (context == null)
            {
                throw new InvalidOperationException(	
					"There is no synchronization context associated with this thread.");
            }

            return new TaskScheduler(context);
        }

        #region Props
        public static TaskScheduler Current
        {
            get
            {
                lock (lockObject)
                {
                    // Uses the thread slot that RunAsync sets; a thread running no task gets
                    // Default.
                    var internalTask = Task.InternalCurrent;
                    if (internalTask != null)
                    {
                        return internalTask.TaskScheduler;
                    }

                    return Default;
                }
            }
        }

        public static TaskScheduler Default { get { return defaultScheduler; } }

        #endregion

        public void Refuse(Task task, string refusedReason)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            // A null reason becomes empty, and Task.Refused needs a non-empty reason, so such a
            // task terminates but reports Refused as false.
            CompleteWithRefuse(task, null, refusedReason ?? string.Empty);
        }

        protected internal virtual void QueueTask(Task task, bool start)
        {
            // Moving to WaitingToRun makes Task create its completion event, which Wait blocks on
            // until the task is Terminated.
            task.Status = TaskStatus.WaitingToRun;
            Start(task);
        }

        protected virtual void OnCompleteTask(Task task, object result, Exception exception, string refuseReason)
        {
            lock (lockObject)
            {
                // Set task result.
                if (!task.Terminated)
                {
                    // Only the first completion stores result, exception and reason; a task
                    // already Terminated keeps what it had.
                    task.SetResult(result, exception, refuseReason);
                }

                var newWork = new List<Task>();

                // Clean-up processing state.
                if (task.Ancestor != null)
                {
                    // The continuation leaves its antecedent's active count before the walk, so
                    // the antecedent can close once all its continuations end.
                    task.Ancestor.TerminateContinuation(task);
                }

                // Process task state.
                var parent = task.Ancestor ?? task;
                // A task whose own action has ended now waits only on its children.
                if (task.ProcessingState == Task.TaskProcessingState.Processing)
                {
                    task.Status = TaskStatus.WaitingForChildrenToComplete;
                    task.ProcessingState = Task.TaskProcessingState.WaitingForChildren;
                }

                // Example: A has one attached child C and no continuations. If C ends first, C
                // terminates and closes at once and A's active child count drops to 0, but A is
                // still Processing, so nothing more happens until A ends and then terminates and
                // closes. If A ends first, it stays at WaitingForChildrenToComplete until C's walk
                // reaches it with a count of 0.
                while (parent != null)
                {
                    // Parent task processing closed for more work.
                    if (parent.ProcessingState == Task.TaskProcessingState.Closed)
                    {
                        parent = parent.Parent;
                        continue;
                    }

                    // Parent task waiting for children to complete.
                    if (parent.ProcessingState == Task.TaskProcessingState.WaitingForChildren && parent.ActiveChildrenCount == 0)
                    {
                        parent.ProcessingState = Task.TaskProcessingState.WaitingForContinuations;
                        // Setting Terminated releases Wait, and lets later ContinueTaskInternal
                        // calls queue new continuations immediately.
                        parent.Status = TaskStatus.Terminated;
                        GetScheduledContinuations(newWork, parent);
                        // newWork is emptied after queueing, so continuations found at a lower
                        // level are not queued again at a higher one.
                        QueueTasks(newWork);
                        newWork.Clear();
                    }

                    // Parent task waiting for continuations to complete.
                    if (parent.ProcessingState == Task.TaskProcessingState.WaitingForContinuations && parent.ActiveContinuationsCount == 0)
                    {
                        if (parent.Parent != null)
                        {
                            // Closing frees one active-child slot in the parent, which the next
                            // turn of the loop may then terminate.
                            parent.Parent.TerminateChild(parent);
                        }

                        parent.ProcessingState = Task.TaskProcessingState.Closed;
                    }

                    parent = parent.Parent;
                }
            }
        }

        private void QueueTasks(IEnumerable<Task> tasks)
        {
            foreach (var task in tasks)
            {
                task.TaskScheduler.QueueTask(task, true);
            }
        }

        private int GetScheduledContinuations(ICollection<Task> newWork, Task task)
        {
            var continuationsScheduled = 0;
            // Iterates a copy because ContinueTaskInternal adds to this list outside the lock.
            foreach (var continuation in task.ContinuationTasks.ToArray())
            {
                // Only continuations still WaitingForActivation are taken; queued ones have moved
                // past that status, so none is queued twice.
                if (continuation.Status == TaskStatus.WaitingForActivation)
                {
                    continuationsScheduled++;
                    newWork.Add(continuation);
                }
            }

            return continuationsScheduled;
        }

        private void GetScheduledDescendants(ICollection<Task> newWork, Task parent)
        {
            // Collects, in post-order over the child tree, each task still WaitingForActivation.
            TreeTraversal<Task>.PostOrder(parent, current =>
            {
                if (current.Status == TaskStatus.WaitingForActivation)
                {
                    newWork.Add(current);
                    return true;
                }

                return false;
            });
        }

        protected virtual void OnProcessTask(Task task)
        {
            try
            {
                // Execute sends the action through DispatchCallback, which skips it while the
                // scheduler is disabled or aborting; the task then completes as succeeded with its
                // current Result. For Task<TResult> the action sets Result before this line reads
                // it.
                task.Execute();
                CompleteWithSucceed(task, task.Result);
            }
            catch (Exception exception)
            {
                // Any exception from the action ends the task as failed with that exception.
                CompleteWithFailure(task, exception);
            }
        }

        /// <summary>
        /// Does nothing here; DispatchCallback checks the Enabled value set in the constructor.
        /// </summary>
        protected override void SetState(bool enabled)
        {
        }

        /// <summary>
        /// Runs the asynchronous operation.
        /// </summary>
        /// <param name="argument">Argument of the asynchronous operation.</param>
        protected sealed override void RunAsync(object argument)
        {
            // Validate task status.
            var task = (Task)argument;
            if (task == null)
            {
                throw new InvalidOperationException("No task specified to run.");
            }

            // A task at Running or beyond cannot be run again.
            if (task.Status >= TaskStatus.Running)
            {
                throw new InvalidOperationException("Cannot start a task that has already been started.");
            }

            try
            {
                // Run code.
                Task.InternalCurrent = task;
                // InternalCurrent is already set, so Current, CurrentId and TaskExtensions.SetName
                // see this task while it runs.
                task.Status = TaskStatus.Running;

                // With an abort pending, the task returns here without reaching OnProcessTask or
                // any completion call.
                if (IsAbortPending)
                {
                    return;
                }

                OnProcessTask(task);
            }
            catch (PalException exception)
            {
                if (IsAbortPending)
                {
                    return;
                }

                // A PalException that escapes OnProcessTask, for example from its completion
                // calls, fails the task unless an abort is pending.
                CompleteWithFailure(task, exception);
            }
            finally
            {
                // Clearing the slot stops the worker thread from carrying this task into its next
                // work item.
                Task.InternalCurrent = null;
            }
        }

        protected internal void DispatchCallback(Action<Task> action, Task task)
        {
            if (action == null || !Enabled || IsAbortPending)
            {
                return;
            }

            // Send is synchronous, so the caller waits until the action has run in the context.
            SynchronizationContext.Send(o => action(task), task);
        }

        protected void CompleteWithSucceed(Task task, object result)
        {
            OnCompleteTask(task, result, null, null);
        }

        protected void CompleteWithFailure(Task task, Exception exception)
        {
            OnCompleteTask(task, null, exception, null);
        }

        protected void CompleteWithRefuse(Task task, Exception exception, string refusedReason)
        {
            OnCompleteTask(task, null, exception, refusedReason);
        }

        #region Fields

        /// <summary>
        /// The default scheduler's context runs Send inline on the calling thread.
        /// </summary>
        private static readonly TaskScheduler defaultScheduler = new TaskScheduler(new ThreadPoolSynchronizationContext());
        /// <summary>
        /// One lock for all schedulers serializes completion walks and Current lookups.
        /// </summary>
        private static readonly Object lockObject = new Object();

        #endregion
    }

    /// <summary>
    /// Provides a synchronization context wrapper around the ThreadPool.
    /// </summary>
    public class ThreadPoolSynchronizationContext : SynchronizationContext
    {
        /// <summary>
        /// Dispaches a synchronous message to the synchronization context.
        /// </summary>
        /// <param name="callback">The <see cref="SendOrPostCallback"></see> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Send(SendOrPostCallback callback, object state)
        {
            // Runs the callback inline on the caller's thread, so Send on this context never
            // switches threads.
            callback(state);
        }

        /// <summary>
        /// Dispaches an asynchronous message to the synchronization context.
        /// </summary>
        /// <param name="callback">The <see cref="SendOrPostCallback"></see> delegate to call.</param>
        /// <param name="state">The object passed to the delegate.</param>
        public override void Post(SendOrPostCallback callback, object state)
        {
            // Post is the only path in this context that hands work to the thread pool.
            ThreadPool.QueueUserWorkItem(callback.Invoke, state);
        }
    }

}
