namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// An PalAmbiguousResourceException is thrown when no ambiguous instance of a resource exists.
    /// </summary>
    public class PalAmbiguousResourceException : PalResourceException
    {
        /// <summary>
        /// Initializes a new instance of the PalAmbiguousResourceException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalAmbiguousResourceException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAmbiguousResourceException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalAmbiguousResourceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
