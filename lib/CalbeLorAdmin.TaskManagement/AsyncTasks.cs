using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.TaskManagement
{
    /// <summary>When a task may start.</summary>
    public enum AsyncTaskStartPolicy
    {
        /// <summary>Start even while other tasks run.</summary>
        Always,
        /// <summary>Start only where no other task is processing.</summary>
        WhenIdle
    }

    /// <summary>
    /// The server's background tasks: each runs on a pool thread under its Guid, reports its status here, and is
    /// removed once the client has read the outcome.
    /// </summary>
    public static class AsyncTasks
    {
        private static readonly Dictionary<Guid, AsyncTaskStatus> _tasks = new Dictionary<Guid, AsyncTaskStatus>();

        /// <returns>false where the policy keeps the task from starting</returns>
        public static bool StartTask(Guid taskId, Action<object> work, object parameters, AsyncTaskStartPolicy policy)
        {
            lock (_tasks)
            {
                if (policy == AsyncTaskStartPolicy.WhenIdle && GetInProgressTaskCount() > 0)
                    return false;
                _tasks[taskId] = AsyncTaskStatus.CreateProgress(taskId, null);
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    work(state);
                }
                catch (Exception ex)
                {
                    UpdateTaskStatus(AsyncTaskStatus.CreateError(taskId, ex.Message));
                }
            }, parameters);
            return true;
        }

        public static void UpdateTaskStatus(AsyncTaskStatus status)
        {
            lock (_tasks)
                _tasks[status.TaskGuid] = status;
        }

        /// <returns>null for an unknown task</returns>
        public static AsyncTaskStatus GetTaskStatus(Guid taskId)
        {
            lock (_tasks)
            {
                AsyncTaskStatus status;
                return _tasks.TryGetValue(taskId, out status) ? status : null;
            }
        }

        public static void DeleteTask(Guid taskId)
        {
            lock (_tasks)
                _tasks.Remove(taskId);
        }

        public static int GetInProgressTaskCount()
        {
            lock (_tasks)
                return _tasks.Values.Count(t => t.Status == AsyncTaskStatus.CheckStatus.Processing);
        }

        /// <summary>Forgets the tasks still marked as processing (left over from a failed run).</summary>
        public static void ClearInProgressTasks()
        {
            lock (_tasks)
                foreach (Guid id in _tasks.Where(t => t.Value.Status == AsyncTaskStatus.CheckStatus.Processing).Select(t => t.Key).ToList())
                    _tasks.Remove(id);
        }
    }
}
