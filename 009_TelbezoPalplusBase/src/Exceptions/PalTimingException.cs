namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// Both the parameterless constructor and the message constructor produce an empty-string
    /// message with error code 0.
    /// </summary>
    public class PalTimingException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalTimingException class.
        /// </summary>
        public PalTimingException()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalTimingException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        public PalTimingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalTimingException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalTimingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
