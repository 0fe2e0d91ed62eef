namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// A PalOperationFailed Exception is thrown if a subactivity of an activity is
    /// broken by an PalException. TO notify that a subactivity has been broken. 
    /// </summary>
    public class PalOperationFailedException : PalException
    {
        /// <summary>
        /// Error
        /// </summary>
        private readonly PalError error;

        /// <summary>
        /// Initializes a new instance of the PalOperationFailedException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        public PalOperationFailedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalOperationFailedException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="isRaisedFromScript">Indicates, whether the exception was raised from a script instead of the framework's code</param>
        public PalOperationFailedException(string message, bool isRaisedFromScript)
            : base(message)
        {
            // Uses the message-only base constructor, so the error code stays 0 and Error keeps
            // its default value.
            this.RaisedFromScript = isRaisedFromScript;
        }

        /// <summary>
        /// Initializes a new instance of the PalOperationFailedException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalOperationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalOperationFailedException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        protected PalOperationFailedException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalOperationFailedException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="error">The kind of error which occurred.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        public PalOperationFailedException(string message, PalError error, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments, (int)error)
        {
            // The same value goes to the base as ErrorCodeId. The other constructors leave Error
            // at its default and the code at 0.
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
