namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalCollisionAvoidanceTimeout exception is thrown in the case, that the timeout for a virtual transport or collision avoidance has been reached.
    /// </summary>
    public class PalCollisionAvoidanceTimeout : PalCollisionAvoidanceException
    {
        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceTimeout class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        public PalCollisionAvoidanceTimeout(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceTimeout class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalCollisionAvoidanceTimeout(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
