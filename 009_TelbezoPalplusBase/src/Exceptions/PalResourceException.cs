namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// Base class of all exceptions thrown by resources.
    /// </summary>
    // Keep this class abstract.
    public abstract class PalResourceException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalResourceException class.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        protected PalResourceException(string message) : base(message)
        {
            // The check runs after the base has already been constructed. A null message still
            // raises ArgumentNullException here, in place of the resource exception.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
        }

        /// <summary>
        /// Initializes a new instance of the PalResourceException class.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        protected PalResourceException(string message, Exception innerException) : base(message, innerException)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Resource exceptions built with an inner exception require one; passing null throws
            // ArgumentNullException.
            if (innerException == null)
            {
                throw new ArgumentNullException("innerException");
            }
        }
    }
}
