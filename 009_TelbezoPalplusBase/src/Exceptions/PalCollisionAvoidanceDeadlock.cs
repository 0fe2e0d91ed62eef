namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalCollisionAvoidanceDeadlock exception is thrown in the case, that a collision avoidance or virtual transports has ended up in a deadlock situation
    /// </summary>
    public class PalCollisionAvoidanceDeadlock : PalCollisionAvoidanceException
    {
        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceDeadlock class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        public PalCollisionAvoidanceDeadlock(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceDeadlock class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalCollisionAvoidanceDeadlock(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
