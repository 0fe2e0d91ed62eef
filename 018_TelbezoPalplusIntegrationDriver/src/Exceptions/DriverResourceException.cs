using System;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// An implementation of an Exception used to describe Resource problems
    /// </summary>
    public class DriverResourceException : DriverException
    {
        /// <summary>
        /// Create a new DriverResourceException with a standard message
        /// </summary>
        public DriverResourceException(string message) : base(message) { }

        /// <summary>
        /// Create a new DriverResourceException with a standard message and nested Exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DriverResourceException(string message, Exception innerException) : base(message, innerException) { }

    }

    /// <summary>
    /// An implementation of an Exception used to describe Resource problems
    /// </summary>
    public class DriverResourceNotAvaiableException : DriverResourceException
    {
        /// <summary>
        /// Create a new DriverResourceException with a standard message
        /// </summary>
        public DriverResourceNotAvaiableException(string message) : base(message) { }

        /// <summary>
        /// Create a new DriverResourceException with a standard message and nested Exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DriverResourceNotAvaiableException(string message, Exception innerException) : base(message, innerException) { }

    }
}
