namespace CalbeLorAdmin.DBSchema.Others
{
    /// <summary>The names the console's progress forms give the states of a server task.</summary>
    public static class TaskStatusses
    {
        public const AsyncTaskStatus.CheckStatus Busy = AsyncTaskStatus.CheckStatus.Processing;
        public const AsyncTaskStatus.CheckStatus Completed = AsyncTaskStatus.CheckStatus.Success;
        public const AsyncTaskStatus.CheckStatus Faulted = AsyncTaskStatus.CheckStatus.Error;
    }
}
