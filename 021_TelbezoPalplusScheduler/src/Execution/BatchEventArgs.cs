using System;

namespace Telbezo.Palplus.Scheduler.Execution
{
  /// <summary>
  /// Class for passing a batch to the event handler.
  /// </summary>
  internal class BatchEventArgs : EventArgs
  {
    /// <summary>
    /// Cosntructor.
    /// </summary>
    /// <param name="batch"></param>
    public BatchEventArgs(Batch batch)
    {
      // Stored as given; a null batch is not rejected.
      this.Batch = batch;
    }


    /// <summary>
    /// Property to access the batch.
    /// </summary>
    public Batch Batch { get; private set; }
  }
}
