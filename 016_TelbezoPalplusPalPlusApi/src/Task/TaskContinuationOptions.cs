using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Specifies the behavior for a task that is created by using the
	/// System.Threading.Tasks.TaskFactory.ContinueWhenAll(System.Threading.Tasks.Task[],System.Action{System.Threading.Tasks.Task[]},System.Threading.CancellationToken,System.Threading.Tasks.TaskContinuationOptions,System.Threading.Tasks.TaskScheduler)
	/// methods or the other System.Threading.Tasks.TaskFactory.ContinueWhenAll(System.Threading.Tasks.Task[],System.Action{System.Threading.Tasks.Task[]},System.Threading.CancellationToken,System.Threading.Tasks.TaskContinuationOptions,System.Threading.Tasks.TaskScheduler)
	/// methods, or by using the
	/// System.Threading.Tasks.Task.ContinueWith(System.Action{System.Threading.Tasks.Task},System.Threading.CancellationToken,System.Threading.Tasks.TaskContinuationOptions,System.Threading.Tasks.TaskScheduler)
	/// or the other System.Threading.Tasks.Task.ContinueWith(System.Action{System.Threading.Tasks.Task},System.Threading.CancellationToken,System.Threading.Tasks.TaskContinuationOptions,System.Threading.Tasks.TaskScheduler)
	/// method.
	/// </summary>
	[Flags]
    public enum TaskContinuationOptions
    {
        /// <summary>
        /// Specifies the default behavior.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies that a task should be created in a manner that enables it to attach itself to the current
        /// task hierarchy.
        /// </summary>
        AttachedToParent = 2,
        /// <summary>
        /// Specifies that a task will be a long-running task, as opposed to a short-running
        /// task. This option requests that a task be handled by a dedicated thread rather than
        /// by an available <see cref="System.Threading.ThreadPool" /> thread.
        /// </summary>
        LongRunning = 4,
    }
}
