namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// Base class of all runtime errors that occur in the PAL+ application
    /// </summary>
    public abstract class PalRuntimeError : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalRuntimeError class.
        /// </summary>
        protected PalRuntimeError()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalRuntimeError class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        protected PalRuntimeError(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalRuntimeError class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        protected PalRuntimeError(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalRuntimeError class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        /// <param name="errorCode">Error code sent with the exception</param>
        protected PalRuntimeError(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
