namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// An PalResourceNotAvailableException is thrown when no instance of a resource is available.
    /// </summary>
    public class PalResourceNotAvailableException : PalResourceException
    {
        /// <summary>
        /// Initializes a new instance of the PalResourceNotAvailableException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalResourceNotAvailableException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalResourceNotAvailableException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalResourceNotAvailableException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
