using System;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
  /// <summary>
  /// Used when an operation has failed to be acknowledged as successful.
  /// </summary>
  public class DriverOperationFailedException : DriverException
  {

    /// <summary>
    /// Creates an exception with the givn message
    /// </summary>
    public DriverOperationFailedException(string message) : base(message)
    {

    }

    /// <summary>
    /// Creates an exception with the givn message and nested exception
    /// </summary>
    public DriverOperationFailedException(string message, Exception innerException) : base(message, innerException)
    {

    }
  }
}
