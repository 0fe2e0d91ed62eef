using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Task
{
    /// <summary>
    /// Represents an asynchronous operation.
    /// </summary>
    public class Task : ITree<Task>
    {
        /// <summary>
        /// Tasks attached while this task is still running; each one adds to activeChildren until
        /// its own processing closes.
        /// </summary>
        private readonly List<Task> children = new List<Task>();
        /// <summary>
        /// Follow-up tasks queued once this task terminates; each adds to activeContinuations until
        /// it completes.
        /// </summary>
        private readonly List<Task> continuations = new List<Task>();

        static Task()
        {
            // One named slot is shared by all tasks, so each thread sees only the task it is
            // currently running through InternalCurrent.
            taskDataSlot = Thread.GetNamedDataSlot("_task");
        }

        /// <summary>
        /// Initializes a new <see cref="Task"></see>
        /// </summary>
        /// <param name="action">The delegate that represents the code to execute in the task. </param>
        public Task(Action action)
            : this(action, null, CancellationToken.None, TaskCreationOptions.None, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task"></see>
        /// with the specified action and creation options.
        /// </summary>
        /// <param name="action">The delegate that represents the code to run in the task.</param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        public Task(Action action, object asyncState)
            : this(action, asyncState, CancellationToken.None, TaskCreationOptions.None, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task"></see> with the specified action and creation options.
        /// </summary>
        /// <param name="action">The delegate that represents the code to run in the task.</param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task.</param>
        public Task(Action action, object asyncState, TaskCreationOptions creationOptions)
            : this(action, asyncState, CancellationToken.None, creationOptions, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task"></see>
        /// with the specified action and creation options.
        /// </summary>
        /// <param name="action">The delegate that represents the code to execute in the Task.</param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        /// <param name="cancellationToken">A CancellationToken that the new Task will observe.</param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task.</param>
        /// <param name="taskScheduler">A TaskScheduler value that represents the TaskScheduler for this task.</param>
        public Task(Action action, object asyncState, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler taskScheduler)
            : this(unused => { action(); }, asyncState, cancellationToken, creationOptions, taskScheduler)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task"></see>
        /// with the specified task delegate and creation options.
        /// </summary>
        /// <param name="action">The delegate that represents the code to execute in the Task.</param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        /// <param name="cancellationToken">A CancellationToken that the new Task will observe.</param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task.</param>
        /// <param name="taskScheduler">A TaskScheduler value that represents the TaskScheduler for this task.</param>
        protected Task(Action<Task> action, object asyncState, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler taskScheduler)
        {
            // Ids start at 1 and are unique across threads because of the interlocked increment;
            // the counter is never reset.
            id = Interlocked.Increment(ref counter);
            this.action = action;
            this.asyncState = asyncState;
            this.cancellationToken = cancellationToken;
            this.creationOptions = creationOptions;
            // Every task starts in the Processing stage; OnCompleteTask moves it on through
            // WaitingForChildren, WaitingForContinuations and Closed.
            ProcessingState = TaskProcessingState.Processing;

            // A null scheduler is skipped because the TaskScheduler setter throws on null; the
            // scheduler can still be inherited from the parent below or set by Start.
            if (taskScheduler != null)
            {
                TaskScheduler = taskScheduler;
            }

            // AttachedToParent only has an effect when the constructing thread is running a task;
            // otherwise the new task stands alone.
            if ((this.creationOptions & TaskCreationOptions.AttachedToParent) != 0)
            {
                var currentTask = InternalCurrent;
                if (currentTask != null)
                {
                    // The child inherits the parent's scheduler only when none was passed in, so
                    // an explicit scheduler always wins.
                    if (TaskScheduler == null)
                    {
                        TaskScheduler = currentTask.TaskScheduler;
                    }

                    // This runs at the end of construction, so the parent counts the child before
                    // the child has been started.
                    currentTask.AttachTaskInternal(this);
                }
            }
        }

        //Props    
        internal string Name { get; set; }
        internal TaskProcessingState ProcessingState { get; set; }
        /// <summary>
        /// Thread-local through the data slot: RunAsync sets it before the action runs and clears
        /// it in finally, so it is null outside task code.
        /// </summary>
        internal static Task InternalCurrent { get { return Thread.GetData(taskDataSlot) as Task; } set { Thread.SetData(taskDataSlot, value); } }

        /// <summary>
        /// Returns the ID of the currently executing Task.
        /// </summary>
        /// <returns>An integer that was assigned by the system to the currently-executing task.</returns>
        public static int? CurrentId
        {
            // Returns null when the calling thread is not running a task, for example on the
            // thread that created it.
            get
            {
                var internalTask = InternalCurrent;
                if (internalTask != null)
                {
                    return internalTask.id;
                }
                return null;
            }
        }

        /// <summary>
        /// Provides support for creating and scheduling Task objects.
        /// </summary>
        public static TaskFactory Factory { get { return factory; } }

        /// <summary>
        /// Gets the TaskStatus of this <see cref="Task"></see>
        /// </summary>
        public TaskStatus Status
        {
            get { return status; }

            internal set
            {
                // Status can only move forward in enum order; setting the same value again is
                // allowed and has no side effects.
                if (value < status)
                {
                    throw new InvalidOperationException("Cannot set a task to a lower status to what it currently has.");
                }

                var previousStatus = status;
                status = value;

                if (previousStatus != value)
                {
                    // The wait handle is created only on the first transition to WaitingToRun, so
                    // Wait returns at once for a task that was never queued.
                    if (status == TaskStatus.WaitingToRun)
                    {
                        completed = new ManualResetEvent(false);
                    }
                    else if (status == TaskStatus.Terminated && completed != null)
                    {
                        // Terminated releases every waiter; if no handle was ever created there is
                        // nobody to release.
                        completed.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the TaskScheduler of this <see cref="Task"></see>
        /// </summary>
        internal TaskScheduler TaskScheduler { get { return taskScheduler; } set { if (value == null) throw new ArgumentNullException("value"); taskScheduler = value; } }


        /// <summary>
        /// Wait for a task execution to complete.
        /// </summary>
        public void Wait()
        {
            // Blocks until the task and all attached children have terminated; continuations are
            // not waited for.
            if (completed != null)
            {
                completed.WaitOne();
            }
        }

        internal Task Parent { get { return parent; } }
        internal Task Ancestor { get { return ancestor; } }
        /// <summary>
        /// Follows Parent links only, so the root of a continuation is the continuation itself and
        /// not its Ancestor.
        /// </summary>
        internal Task Root { get { var root = this; while (root.parent != null) root = root.parent; return root; } }
        internal int ChildrenCount { get { return children.Count; } }
        internal int ActiveChildrenCount { get { return activeChildren; } }
        internal int ActiveContinuationsCount { get { return activeContinuations; } }

        internal void Execute()
        {
            // The action receives this task rather than the async state; when called from
            // OnProcessTask the dispatch runs synchronously on the worker thread.
            TaskScheduler.DispatchCallback(o => action(this), null);
        }

        /// <summary>
        /// Starts the <see cref="Task"></see> using the <see cref="TaskScheduler.Default"></see>
        /// </summary>
        public void Start()
        {
            Start(TaskScheduler.Default);
        }

        /// <summary>
        /// Starts the <see cref="Task"></see> using the specified scheduler.
        /// </summary>
        /// <param name="scheduler">The <see cref="TaskScheduler"></see> to use to schedule the task.</param>
        public void Start(TaskScheduler scheduler)
        {
            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            // Replaces any scheduler set at construction or inherited from the parent.
            TaskScheduler = scheduler;
            TaskScheduler.QueueTask(this, true);
        }

        internal IEnumerable<Task> ContinuationTasks
        {
            get { return continuations; }
        }

        internal IEnumerable<Task> ChildrenTasks
        {
            get { return children; }
        }

        /// <summary>
        /// Creates a continuation that receives a cancellation token and is executed when the target Task completes.
        /// </summary>
        /// <param name="continueAction"></param>
        /// <returns></returns>
        public Task ContinueWith(Action<Task> continueAction)
        {
            if (continueAction == null)
            {
                throw new ArgumentNullException("continueAction");
            }

            var self = this;
            // The continuation's own task argument is ignored; the callback always receives the
            // task it continues.
            Action<Task> innerAction = unused => InvokeCallbackHandler(self, continueAction);
            return ContinueWithInternal(innerAction, null);
        }

        /// <summary>
        /// Creates a continuation that executes when the target Task completes.
        /// </summary>
        /// <param name="newTask"></param>
        /// <param name="scheduler"></param>
        internal void ContinueWith(Task newTask, TaskScheduler scheduler)
        {
            if (newTask == null)
            {
                throw new ArgumentNullException("newTask");
            }

            // The scheduler must not be null here, because the TaskScheduler setter throws on
            // null.
            newTask.TaskScheduler = scheduler;
            // This records newTask as a continuation, so it is queued only once this task has
            // terminated.
            ContinueTaskInternal(newTask);
        }

        /// <summary>
        /// Creates a continuation and uses the given <see cref="TaskScheduler"></see> to schedule it.
        /// </summary>
        /// <param name="continueAction"></param>
        /// <param name="scheduler"></param>
        /// <returns></returns>
        public Task ContinueWith(Action<Task> continueAction, TaskScheduler scheduler)
        {
            if (continueAction == null)
            {
                throw new ArgumentNullException("continueAction");
            }

            var self = this;
            Action<Task> innerAction = unused => InvokeCallbackHandler(self, continueAction);
            return ContinueWithInternal(innerAction, scheduler);
        }

        /// <summary>
        /// Creates a continuation that executes when the target Task completes.
        /// </summary>
        /// <param name="continueInvokeAction"></param>
        protected Task ContinueWithInternal(Action<Task> continueInvokeAction, TaskScheduler scheduler)
        {
            // With no scheduler given, the continuation uses the scheduler of the task running on
            // the calling thread, or Default.
            var continuation = new Task(continueInvokeAction, null, CancellationToken.None, TaskCreationOptions.None, scheduler ?? TaskScheduler.Current);
            ContinueTaskInternal(continuation);
            return continuation;
        }

        internal void ContinueTaskInternal(Task newTask)
        {
            newTask.Status = TaskStatus.WaitingForActivation;
            newTask.ancestor = this;
            continuations.Add(newTask);
            Interlocked.Increment(ref activeContinuations);

            // While this task is unfinished the continuation is only recorded; OnCompleteTask
            // queues it when this task terminates.
            if (Status != TaskStatus.Terminated)
            {
                return;
            }

            // If this task has already terminated, the continuation is queued at once so it is not
            // lost.
            newTask.TaskScheduler.QueueTask(newTask, true);
        }

        internal void AttachTaskInternal(Task newTask)
        {
            newTask.Status = TaskStatus.WaitingForActivation;

            // Once the parent waits for its children, further attachments are not counted and run
            // as independent tasks; the parent will not wait for them.
            if (Status < TaskStatus.WaitingForChildrenToComplete)
            {
                newTask.parent = this;
                children.Add(newTask);
                Interlocked.Increment(ref activeChildren);
            }
            else
            {
                newTask.TaskScheduler.QueueTask(newTask, true);
            }
        }

        internal void TerminateChild(Task task)
        {
            // The task argument is not used; only the count matters. Each call must match one
            // increment in AttachTaskInternal, or the parent will never close.
            Interlocked.Decrement(ref activeChildren);
        }

        internal void TerminateContinuation(Task task)
        {
            Interlocked.Decrement(ref activeContinuations);
        }

        /// <summary>
        /// Invokes the continuation callback
        /// </summary>
        /// <param name="terminatedTask"></param>
        /// <param name="callback"></param>
        protected void InvokeCallbackHandler(Task terminatedTask, Action<Task> callback)
        {
            TaskScheduler.DispatchCallback(callback, terminatedTask);
        }

        /// <summary>
        /// Gets or sets the state object supplied when the <see cref="Task"></see>
        /// was created, or null if none was supplied.
        /// </summary>
        public object AsyncState { get { return asyncState; } set { if (asyncState == null) asyncState = value; } }
        /// <summary>
        /// Gets whether this <see cref="Task"></see>
        /// was successfully completed, stopped or had its execution aborted due to an error.
        /// </summary>
        public bool Terminated { get { return status == TaskStatus.Terminated; } }
        /// <summary>
        /// Gets or sets whether this <see cref="Task"></see> was explicitly cancelled.
        /// </summary>
        public bool Cancelled { get { return cancelled; } set { if (cancelled && !value) throw new InvalidOperationException("The background tasks has already been cancelled."); cancelled = value; } }
        /// <summary>
        /// Gets whether this <see cref="Task"></see> terminated execution due to an unhandled exception.
        /// </summary>
        public bool Failed { get { return exception != null; } }
        /// <summary>
        /// Gets whether this <see cref="Task"></see> terminated due to a conflict between the current operation mode
        /// and the required operation mode. The refuse reason explains the conflicting operation mode requirement.
        /// </summary>
        public bool Refused { get { return Terminated && !string.IsNullOrEmpty(refusedReason); } }

        /// <summary>
        /// All three fields are overwritten together, so a later call clears any earlier exception
        /// or refusal.
        /// </summary>
        internal void SetResult(object taskResult, Exception taskException, string taskRefusedReason)
        {
            result = taskResult;
            exception = taskException;
            refusedReason = taskRefusedReason;
        }

        /// <summary>
        /// Gets the <see cref="Exception"></see> that caused the <see cref="Task"></see>
        /// to end prematurely. If the <see cref="Task"></see>
        /// completed successfully or has not yet thrown any exceptions, this will return null.
        /// </summary>
        public Exception Exception { get { return exception; } }
        /// <summary>
        /// Gets the result value of this <see cref="Task{TResult}"></see>
        /// </summary>
        public object Result { get { return result; } protected set { result = value; } }

        public override string ToString()
        {
            return string.Format("[{0}: {1}, name='{2}', status='{3}', activeChildren='{4}', delegate='{5}']",
                                 (Ancestor != null) ? "Continuation-" + Ancestor.id : typeof(Task).Name,
                                 id, Name ?? string.Empty, status.ToString(), activeChildren, action.Method);
        }

        Task ITree<Task>.Node { get { return this; } }
        /// <summary>
        /// Exposes only attached children to tree traversal; continuations are not part of the
        /// tree.
        /// </summary>
        IEnumerable<ITree<Task>> ITree<Task>.Children { get { return children.Cast<ITree<Task>>(); } }

        #region Helper classes

        /// <summary>
        /// The stages only move forward, in declaration order, as driven by OnCompleteTask.
        /// </summary>
        internal enum TaskProcessingState
        {
            Processing,
            WaitingForChildren,
            WaitingForContinuations,
            Closed
        }

        #endregion

        #region Fields

        #region Static static fields
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.PalPlusApi.Task.Task");
        private static readonly LocalDataStoreSlot taskDataSlot;
        private static readonly TaskFactory factory = new TaskFactory();
        private static int counter;
        #endregion Static static fields
        private readonly int id;
        private object asyncState;
        private object result;
        private bool cancelled;
        private Exception exception;
        private CancellationToken cancellationToken = CancellationToken.None;
        private string refusedReason;
        private readonly Action<Task> action;
        private TaskScheduler taskScheduler;
        private Task parent;
        private Task ancestor;
        private TaskStatus status;
        private ManualResetEvent completed;
        private readonly TaskCreationOptions creationOptions;
        private int activeChildren;
        private int activeContinuations;
        #endregion Fields
    }

    /// <summary>
    /// Represents an asynchronous task that returns a value at the end of execution.
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    public class Task<TResult> : Task
    {
        private readonly Func<TResult> func;
        /// <summary>
        /// Initializes a new <see cref="Task{TResult}"></see>
        /// </summary>
        /// <param name="func">The delegate that represents the code to execute in the task. Cannot be null</param>
        public Task(Func<TResult> func)
            : this(func, null, CancellationToken.None, TaskCreationOptions.None, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task{TResult}"></see>
        /// </summary>
        /// <param name="func">The delegate that represents the code to execute in the task. Cannot be null</param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        public Task(Func<TResult> func, object asyncState)
            : this(func, asyncState, CancellationToken.None, TaskCreationOptions.None, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task{TResult}"></see>
        /// with the specified function and creation options.
        /// </summary>
        /// <param name="func">The delegate that represents the code to execute in the task. Cannot be null. </param>
        /// <param name="asyncState">An object representing data to be used by the action. Cannot be null. </param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task. </param>
        public Task(Func<TResult> func, object asyncState, TaskCreationOptions creationOptions)
            : this(func, asyncState, CancellationToken.None, creationOptions, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task{TResult}"></see>
        /// with the specified function and creation options.
        /// </summary>
        /// <param name="func">The delegate that represents the code to execute in the task. </param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        /// <param name="cancellationToken"></param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task. </param>
        public Task(Func<TResult> func, object asyncState, CancellationToken cancellationToken, TaskCreationOptions creationOptions)
            : this(func, asyncState, cancellationToken, creationOptions, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="Task{TResult}"></see>
        /// with the specified function and creation options.
        /// </summary>
        /// <param name="func">The delegate that represents the code to execute in the task. </param>
        /// <param name="asyncState">An object representing data to be used by the action. </param>
        /// <param name="cancellationToken"></param>
        /// <param name="creationOptions">A TaskCreationOptions value that controls the behavior of the created Task. </param>
        /// <param name="taskScheduler">A TaskScheduler value that represents the TaskScheduler for this task</param>
        internal Task(Func<TResult> func, object asyncState, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler taskScheduler)
            : base(InvokeFuture, asyncState, cancellationToken, creationOptions, taskScheduler)
        {
            // InvokeFuture reads func only when the task runs, so assigning it after the base
            // constructor has returned is in time.
            this.func = func;
        }

        /// <summary>
        /// Creates a continuation that receives a cancellation token and is executed when the target Task completes.
        /// </summary>
        /// <param name="continueAction">An action to run according to the specified continuation options. </param>
        public Task ContinueWith(Action<Task<TResult>> continueAction)
        {
            if (continueAction == null)
            {
                throw new ArgumentNullException("continueAction");
            }

            var self = this;
            // The callback's task is cast to Task{TResult}; this always succeeds because self is
            // passed as that task.
            Action<Task> innerAction = unused => InvokeCallbackHandler(self, (invokeTask) => continueAction.Invoke((Task<TResult>)invokeTask));
            return ContinueWithInternal(innerAction, null);
        }

        /// <summary>
        /// Creates a continuation that receives a cancellation token 
        /// and is executed according to the specified TaskContinuationOptions when the target Task{TResult}
        /// completes.
        /// </summary>
        /// <param name="continueAction"></param>
        /// <param name="scheduler"></param>
        /// <returns></returns>
        public Task ContinueWith(Action<Task<TResult>> continueAction, TaskScheduler scheduler)
        {
            if (continueAction == null)
            {
                throw new ArgumentNullException("continueAction");
            }

            var self = this;
            Action<Task> innerAction = unused => InvokeCallbackHandler(self, (invokeTask) => continueAction.Invoke((Task<TResult>)invokeTask));
            return ContinueWithInternal(innerAction, scheduler);
        }

        /// <summary>
        /// Asynchronously invokes the future function
        /// </summary>
        /// <param name="taskObject">The task on which the async execution should be invoked.</param>
        private static void InvokeFuture(Task taskObject)
        {
            var task = taskObject as Task<TResult>;
            if (task != null)
            {
                // The Result value stored here is read by OnProcessTask through task.Result when
                // it completes the task.
                task.Result = task.func.Invoke();
            }
        }

        /// <summary>
        /// Gets the result value of this <see cref="Task{TResult}"></see>
        /// </summary>
        public new TResult Result { get { return (TResult)base.Result; } protected set { base.Result = value; } }
    }
}
