namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// In some cases, specific scheduled methods may heavily inflate the cache.
    /// If this occurs, the PalSchedulerException for an optimization is thrown at build time
    /// </summary>    
    public class PalSchedulerException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalSchedulerException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        public PalSchedulerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalSchedulerException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalSchedulerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
