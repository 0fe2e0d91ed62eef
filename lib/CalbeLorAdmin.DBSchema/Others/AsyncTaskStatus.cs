using System;

namespace CalbeLorAdmin.DBSchema.Others
{
    /// <summary>Where a server task stands: still processing (with a progress text), done, or failed (with the error).</summary>
    [Serializable]
    public class AsyncTaskStatus
    {
        public enum CheckStatus
        {
            Processing,
            Success,
            Error
        }

        public Guid TaskGuid { get; set; }

        public CheckStatus Status { get; set; }

        /// <summary>The progress text while processing; the error text after a failure.</summary>
        public string Result { get; set; }

        public static AsyncTaskStatus CreateProgress(Guid taskGuid, string message)
        {
            return new AsyncTaskStatus { TaskGuid = taskGuid, Status = CheckStatus.Processing, Result = message };
        }

        public static AsyncTaskStatus CreateSuccess(Guid taskGuid)
        {
            return new AsyncTaskStatus { TaskGuid = taskGuid, Status = CheckStatus.Success };
        }

        public static AsyncTaskStatus CreateError(Guid taskGuid, string errorMessage)
        {
            return new AsyncTaskStatus { TaskGuid = taskGuid, Status = CheckStatus.Error, Result = errorMessage };
        }
    }
}
