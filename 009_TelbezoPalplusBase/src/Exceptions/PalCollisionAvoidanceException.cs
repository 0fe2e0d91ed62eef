namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalCollisionAvoidanceException is thrown when the robot should be moved to a certain point, but this target state
    /// may not reachable, because of an occupied zone on the way.
    /// </summary>
    public class PalCollisionAvoidanceException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceException class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        public PalCollisionAvoidanceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceException class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalCollisionAvoidanceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
