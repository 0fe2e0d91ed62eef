namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// An <see cref="Activity"/> can throw an PalAbortActivityException to indicate a cancellation with the reason "User Abort".
    /// </summary>
    /// <remarks>
    /// This type of exception was introduced so that barcode rereading can be allowed in
    /// situations where no activity is currently active but no switching between scales or resources
    /// is possible. For example, in the COGNEX resource it is possible to scan subsequent barcodes
    /// and leave the decision process (see <see cref="BarcodeScanResult.FromDecisionProcess" />) to the user.
    /// The script can expect this exception and deal with it according to its needs, e.g. continue
    /// execution as if nothing happened.
    /// </remarks>
    public class PalAbortActivityException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the PalAbortActivityException class.
        /// </summary>
        public PalAbortActivityException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAbortActivityException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PalAbortActivityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAbortActivityException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        public PalAbortActivityException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAbortActivityException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        public PalAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalAbortActivityException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        /// <param name="errorCode">Error code sent with the exception</param>
        public PalAbortActivityException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException, localizationkey, localizationArguments, errorCode)
        {
        }
    }
}
