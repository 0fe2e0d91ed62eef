using Telbezo.Palplus.Scheduler.DtoImplementation;


namespace Telbezo.Palplus.Scheduler.Execution
{
  /// <summary>
  /// Normal implementation of the IBatchExecutor-Interface
  /// </summary>
  internal abstract class BatchExecutor : IBatchExecutor
  {
    /// <summary>
    /// Property determing wether sample batches are being executed or not.
    /// </summary>
    public bool IsRunning { get; protected set; }

    /// <summary>
    /// Starts the sample execution.
    /// </summary>
    public abstract void Run(Batch batch);

    /// <summary>
    /// Stops the current execution.
    /// </summary>
    public abstract void AbortAll();

    /// <summary>
    /// Stops the execution for a specific client.
    /// </summary>
    /// <param name="clientId"></param>
    public abstract void AbortByClientId(string clientId);

    /// <summary>
    /// Stops the execution for a specific role.
    /// </summary>
    /// <param name="roleName"></param>
    public abstract void AbortByRolename(string roleName);

    /// <summary>
    /// Stop Execution for a request after finishing the current sample.
    /// </summary>
    /// <param name="clientId"></param>
    public abstract void StopByClientId(string clientId);

    /// <summary>
    /// Gets the sample execution status.
    /// </summary>
    /// <returns></returns>
    public abstract SampleExecutionStatus GetExecutionStatus(string clientId);

    /// <summary>
    /// Gets the sequence status.
    /// </summary>
    /// <returns></returns>
    public abstract Telbezo.Palplus.Scheduler.DtoImplementation.SequenceStatus GetSequenceStatus(string clientId);
  }
}
