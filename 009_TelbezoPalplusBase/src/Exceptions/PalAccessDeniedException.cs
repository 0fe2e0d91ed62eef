namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// If an <see cref="Activity"/> does not fulfill the needed permission requirements it may throw
    /// an PalAccessDeniedException. It is specified which permission is needed for a certain activity.
    /// These permissions are checked from a higher instance before entering an activity.
    /// The instance may be the GUI or may be a higher level device like OCP.
    /// If the variable in the instance is set to <see cref="MachinePermission.LimitedAccess"/>, the
    /// execution of an activity with a priviliged permission leads to an PalAccessDeniedException.
    /// </summary>
    public class PalAccessDeniedException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalAccessDeniedException class.
        /// </summary>
        public PalAccessDeniedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAccessDeniedException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalAccessDeniedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAccessDeniedException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        public PalAccessDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
