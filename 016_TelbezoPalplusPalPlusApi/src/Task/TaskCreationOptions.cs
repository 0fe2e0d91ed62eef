using System;

namespace Telbezo.Palplus.PalPlusApi.Task
{
	/// <summary>
	/// Specifies the behavior for a task that is created by using the
	/// constructors for the System.Threading.Tasks.Task class and the task factories
	/// for the System.Threading.Tasks.Task class and the System.Threading.Tasks.Task`1
	/// class.
	/// </summary>
	[Flags]
    public enum TaskCreationOptions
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
