namespace CalbeLorAdmin.AddOns {
    using System;
    using CalbeLorAdmin.TaskManagement;

    using AsyncTaskStatus = CalbeLorAdmin.DBSchema.Others.AsyncTaskStatus;

    /// <summary>
    /// This class provides support for asynchronous tasks and progress.
    /// </summary>
    public class AsyncTaskProgress : IAsyncTaskProgress
    {
        #region Properties
        /// <summary>
        /// Gets or sets the task GUID.
        /// </summary>
        /// <value>The task entity id.</value>
        private Guid TaskGuid
        {
            get;
            set;
        }
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public AsyncTaskProgress()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="taskIdent">GUID task Identifier</param>
        public AsyncTaskProgress(Guid taskIdent)
        {
            this.TaskGuid = taskIdent;
        }
        #endregion

        #region Methods
        #region implementation

        /// <summary>
        /// Update progress
        /// </summary>
        /// <param name="message">message to be updated</param>
        public void UpdateProgress(string message)
        {
            // An instance made with the default constructor has an empty GUID. All three updates
            // then do nothing, so the type can be used where no task record exists.
            if (TaskGuid != Guid.Empty)
            {
                AsyncTaskStatus asyncTaskStatus = AsyncTaskStatus.CreateProgress(TaskGuid, message);
                AsyncTasks.UpdateTaskStatus(asyncTaskStatus);
            }
        }

        /// <summary>
        /// Update success
        /// </summary>
        public void UpdateSuccess()
        {
            if (TaskGuid != Guid.Empty)
            {
                AsyncTaskStatus asyncTaskStatus = AsyncTaskStatus.CreateSuccess(TaskGuid);
                AsyncTasks.UpdateTaskStatus(asyncTaskStatus);
            }
        }

        /// <summary>
        /// Update failed
        /// </summary>
        /// <param name="errorMessage">error message to be updated</param>
        public void UpdateFailed(string errorMessage)
        {
            if (TaskGuid != Guid.Empty)
            {
                AsyncTaskStatus asyncTaskStatus = AsyncTaskStatus.CreateError(TaskGuid, errorMessage);
                AsyncTasks.UpdateTaskStatus(asyncTaskStatus);
            }
        }
        #endregion
        #endregion
    }
}
