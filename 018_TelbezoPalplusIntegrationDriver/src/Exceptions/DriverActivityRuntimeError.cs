using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
    /// <summary>
    /// An implementation of an Exception used to describe Runtime Exceptions reported during execution of an
    /// Activity
    /// </summary>
    public class DriverActivityRuntimeError : DriverException
    {
        /// <summary>
        /// Create a new DriverActivityRuntimeError with a standard message, and additional error category enum
        /// and error code.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DriverActivityRuntimeError(string message, PalActivityRuntimeError innerException) : base(message, innerException)
        {
            // The base constructor has already run when this check executes, so a null inner error
            // still ends in ArgumentNullException.
            if (innerException == null) throw new ArgumentNullException(nameof(innerException));
            // Reason becomes the numeric ErrorCodeId and ErrorCategory becomes ErrorCode. ToString
            // combines them with no space before the message, e.g. "[formatted id:category]text".
            // Activity stays null until set internally.
            ErrorCodeId = (int) innerException.Reason;
            ErrorCode = (ActivityRuntimeErrorCodes)innerException.ErrorCategory;
        }

        /// <summary>
        /// Get the Reference for the Activity that caused this error
        /// </summary>
        public IActivity Activity { get; internal set; }

        /// <summary>
        /// Get the Error Category for this exception.
        /// </summary>
        public ActivityRuntimeErrorCodes ErrorCode { get; private set; }

        /// <summary>
        /// Get the Error Code for this exception.
        /// </summary>
        public int ErrorCodeId { get; private set; }

        /// <summary>
        /// Get the error code formatted as a string
        /// </summary>
        public string FormattedErrorCodeId { get { return PalActivityRuntimeError.ToFormattedErrorCodeText(this.ErrorCodeId); } }

        /// <summary>
        /// Conveniance method to format the exceptions details
        /// </summary>
        /// <see cref="System.String.Format(System.String,System.Object[])"/>
        /// <returns>a formatted string</returns>
        public override string ToString() { return $"[{this.FormattedErrorCodeId}:{ErrorCode}]{Message}"; }

    }
}
