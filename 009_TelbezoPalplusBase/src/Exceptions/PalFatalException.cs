namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// Platform fails with fatal error
    /// </summary>
    public class PalFatalException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the PalFatalException class.
        /// </summary>
        public PalFatalException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalFatalException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalFatalException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalFatalException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        public PalFatalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
