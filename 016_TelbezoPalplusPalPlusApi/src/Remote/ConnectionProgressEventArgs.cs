using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Event arguments for connection progress events.
    /// </summary>
    public class ConnectionProgressEventArgs : EventArgs
    {
        private readonly Int32 completed;
        private readonly Int32 totalTasks;
        private readonly String statusText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionProgressEventArgs"/> class.
        /// </summary>
        /// <param name="statusText">The status text of the current activity.</param>
        /// <param name="completed">The number of tasks completed.</param>
        /// <param name="totalTasks">The total number of tasks to be completed.</param>
        /// <exception cref="ArgumentException">if <paramref name="completed"/> is larger than <paramref name="totalTasks"/></exception>
        public ConnectionProgressEventArgs(String statusText, Int32 completed, Int32 totalTasks)
        {
            // Only the upper bound is checked; negative values and a zero total are accepted.
            if (completed > totalTasks)
            {
                throw new ArgumentException("completed tasks is greater than the total number of tasks");
            }

            // A null status text is stored as an empty string, so StatusText never returns null.
            this.statusText = statusText ?? String.Empty;
            this.completed = completed;
            this.totalTasks = totalTasks;
        }

        /// <summary>
        /// Gets the status text.
        /// </summary>
        /// <value>The status text.</value>
        public String StatusText
        {
            get { return statusText; }
        }

        /// <summary>
        /// Gets the total tasks.
        /// </summary>
        /// <value>The total tasks.</value>
        public Int32 TotalTasks
        {
            get { return totalTasks; }
        }

        /// <summary>
        /// Gets the completed tasks.
        /// </summary>
        /// <value>The completed tasks.</value>
        public Int32 Completed
        {
            get { return completed; }
        }
    }
}
