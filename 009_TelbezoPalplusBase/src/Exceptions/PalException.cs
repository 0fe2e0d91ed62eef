namespace Telbezo.Palplus.Base.Exceptions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Base class of all exceptions used in the PAL+ application
    /// </summary>
    public abstract class PalException : Exception
    {
        /// <summary>
        /// Names a script raises these exceptions by.
        /// </summary>
        public const string PalInvalidOperationException = "PalInvalidOperationException";
        public const string PalOperationFailedException = "PalOperationFailedException";

        /// <summary>
        /// Error code included in this exception
        /// </summary>
        private readonly int errorCodeId;

        /// <summary>
        /// Array of arguments to pass to the localized message at the client's site
        /// </summary>
        private readonly object[] localizationArguments;

        /// <summary>
        /// Key to extract the localized message at the client's site
        /// </summary>
        private readonly string localizationKey = string.Empty;

        /// <summary>
        /// Initializes a new instance of the PalException class.
        /// </summary>
        protected PalException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        protected PalException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        protected PalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        /// <param name="origin">Origin of the exception (Context, Resource, Activity,...)</param>
        protected PalException(string message, object origin)
            : this(message, null, null, null, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="origin">Origin of the exception (Context, Resource, Activity,...)</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        protected PalException(string message, object origin, Exception innerException)
            : this(message, innerException, null, null, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        protected PalException(string message, Exception innerException, string localizationkey, object[] localizationArguments)
            : this(message, innerException, localizationkey, localizationArguments, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalException class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        /// <param name="errorCode">Error code sent with the exception</param>
        protected PalException(string message, Exception innerException, string localizationkey, object[] localizationArguments, int errorCode)
            : base(message, innerException)
        {
            // A null key is stored as the empty string, so IsLocalized reports false and
            // LocalizationKey never returns null.
            this.localizationKey = localizationkey ?? string.Empty;

            // A null argument array becomes an empty one, so LocalizationArguments always
            // enumerates and never yields null.
            if (localizationArguments == null)
            {
                localizationArguments = new object[0];
            }

            // The arguments are copied into a private array, so later changes to the caller's
            // array do not alter what the client formats.
            this.localizationArguments = new object[localizationArguments.Length];
            // Only the array is copied; the argument objects themselves are shared with the
            // caller.
            Array.Copy(localizationArguments, this.localizationArguments, localizationArguments.Length);

            // Zero is the error code for every constructor that does not pass one, including the
            // ones taking an origin.
            this.errorCodeId = errorCode;
        }

        /// <summary>
        /// Gets Error code included in this exception
        /// </summary>
        public int ErrorCodeId
        {
            get
            {
                return this.errorCodeId;
            }
        }

        /// <summary>
        /// Gets Key to extract the localized message at the client's site
        /// </summary>
        public string LocalizationKey
        {
            get
            {
                return this.localizationKey;
            }
        }

        /// <summary>
        /// Gets Array of arguments to pass to the localized message at the client's site
        /// </summary>
        public IEnumerable<object> LocalizationArguments
        {
            get
            {
                return this.localizationArguments ?? new object[0];
            }
        }

        /// <summary>
        /// Gets a value indicating whether is the exception was raised from a script (there will be not stacktrace this way)
        /// </summary>
        public bool RaisedFromScript { get; protected set; }

        /// <summary>
        /// Checks, if the exception is localized
        /// </summary>
        /// <returns>Returns true iff the exception is declared to be localized</returns>
        /// <summary>
        /// The message in the current culture, formatted from the localization key and arguments; the plain
        /// message where the key has no text.
        /// </summary>
        public string GetLocalizedMessage()
        {
            return (this.IsLocalized() ? ModelTranslations.FormatMessage(this.localizationKey, this.localizationArguments) : null) ?? this.Message;
        }

        public bool IsLocalized()
        {
            // Localization depends only on the key; an exception with arguments but no key is
            // still reported as not localized.
            return !string.IsNullOrEmpty(this.localizationKey);
        }
    }
}
