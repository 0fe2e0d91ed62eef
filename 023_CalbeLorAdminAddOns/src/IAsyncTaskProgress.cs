/*
 * Callback contract through which a long-running task reports progress messages and then ends with
 * exactly one success or failure signal.
 */
namespace CalbeLorAdmin.AddOns
{
  internal interface IAsyncTaskProgress
  {
    /// <summary>Updates on progress
    /// </summary>
    /// <param name="message">message to display</param>
    void UpdateProgress(string message);

    /// <summary>Signals that prgress was finished with success
    /// </summary>
    void UpdateSuccess();

    /// <summary>Signals that prgress was finished with an error
    /// </summary>
    /// <param name="errorMessage">message to display</param>
    void UpdateFailed(string errorMessage);
  }
}
