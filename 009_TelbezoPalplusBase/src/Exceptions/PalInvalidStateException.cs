namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// In most of the cases, an <see cref="Activity"/> may be performed, because of the preconditions are ok.
    /// In some cases, dynamic errors may occur that can not been checked while initializing the Activity.
    /// If this occurs, the PalInvalidStateException is thrown.
    /// 
    /// 
    /// 
    /// Examples:
    /// -Vacuum is set to Off, but a Pick_Sticks should be performed
    /// -A Move_To_Position is called, but such a position does not exist
    /// -A MoveSlide is called with a size of 0mm or to a height of -1mm
    /// -A MoveToSlot activity is called for a non existent slot of the container
    /// -A MoveRelativePoint is called with low recognition probability for the container detection
    /// -A PickSticks or SetSticks is called when the sticks are already up or down or a different hook is mounted or after handshake was not deleted
    /// -A pick operation is requested when a container is already on the gripping island (container jam) or 
    /// -a container has been set for a put/place operation when none is on the gripping island (said container has gone missing)
    /// -Hook exchange is not allowed when ND is 4200 or 6000
    /// 
    /// </summary>
    public class PalInvalidStateException : PalException
    {
        /// <summary>
        /// Error
        /// </summary>
        private readonly PalError error;

        /// <summary>
        /// Initializes a new instance of the PalInvalidStateException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        public PalInvalidStateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalInvalidStateException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="error">The kind of error which occurred.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        public PalInvalidStateException(string message, PalError error, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments, (int)error)
        {
            // The error is also stored as ErrorCodeId. With the message-only constructor, Error
            // keeps its default and the code is 0.
            this.error = error;
        }

        /// <summary>
        /// Gets Error
        /// </summary>
        public PalError Error
        {
            get
            {
                return this.error;
            }
        }
    }
}
