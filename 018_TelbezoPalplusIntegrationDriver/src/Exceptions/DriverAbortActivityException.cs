using System;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// An exception to allow driver implementations to indicate that a results processor has aborted the Activity
    /// </summary>
    public class DriverAbortActivityException : DriverException
    {
        /// <summary>
        /// Create a new DriverAbortActivityException with a standard message
        /// </summary>
        /// <param name="message">a meaningful error message</param>
        public DriverAbortActivityException(string message) : base(message) { }

        /// <summary>
        /// Create a new  DriverAbortActivityException with a standard message and nested exception
        /// </summary>
        /// <param name="message">a meaningful error message</param>
        /// <param name="innerException"></param>
        public DriverAbortActivityException(string message, Exception innerException) : base(message, innerException) { }

    }
}
