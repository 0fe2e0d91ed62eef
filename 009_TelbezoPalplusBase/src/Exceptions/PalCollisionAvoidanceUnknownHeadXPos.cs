namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalCollisionAvoidanceUnknownHeadXPos is thrown in the case, that the xPosition of a virtual transport or collision avoidance is unknown.
    /// </summary>
    public class PalCollisionAvoidanceUnknownHeadXPos : PalCollisionAvoidanceException
    {
        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceUnknownHeadXPos class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        public PalCollisionAvoidanceUnknownHeadXPos(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalCollisionAvoidanceUnknownHeadXPos class.
        /// </summary>
        /// <param name='message'>The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalCollisionAvoidanceUnknownHeadXPos(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
