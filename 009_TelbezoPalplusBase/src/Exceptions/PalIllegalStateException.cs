namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalIllegalStateException is thrown when the platform operating system is in a state at which an operation cannot be processed.
    /// Platform operating system is expected to be a separate device.
    /// </summary>
    public class PalIllegalStateException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalIllegalStateException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        public PalIllegalStateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalIllegalStateException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalIllegalStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
