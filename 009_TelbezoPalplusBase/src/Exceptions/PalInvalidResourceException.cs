namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// Exception that is thrown, when ambiguous resources are available.
    /// If several resources have the same type: For example 2F500 and 3F500 are ambiguous and it cannot be decided, which one of them should be selected, unless the name was specified in the activity call.
    /// </summary>
    public class PalInvalidResourceException : PalResourceException
    {
        /// <summary>
        /// Initializes a new instance of the PalInvalidResourceException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalInvalidResourceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalInvalidResourceException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        public PalInvalidResourceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
