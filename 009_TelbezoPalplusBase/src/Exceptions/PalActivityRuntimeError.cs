namespace Telbezo.Palplus.Base.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// An activity runtime error represents an unrecoverable error that occurred while performing an <see cref="Activity"/>.
    /// </summary>
    /// <remarks>
    /// Examples include collision of the robot or suction cup, gripping island failure,
    /// switching to a non-existing slot, etc.
    /// </remarks>
    public class PalActivityRuntimeError : PalRuntimeError
    {
        /// <summary>
        /// Error reason
        /// </summary>
        private readonly PalError reason;

        /// <summary>
        /// Holds all preparesErrorCodes within a list to prevent repeated list 
        /// creation in method GetPreparedErrorCodes
        /// </summary>
        private static List<PalErrorCategories> preparedErrorCodes = null;

        /// <summary>
        /// Initializes a new instance of the PalActivityRuntimeError class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="reason">Reason of Activity Exception</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        public PalActivityRuntimeError(string message, PalError reason, string localizationkey, object[] localizationArguments) : this(message, reason, null, localizationkey, localizationArguments)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalActivityRuntimeError class.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        /// <param name="reason">Reason of Activity Exception</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        /// <param name="isRaisedFromScript">Indicates whether the excpetion was raised from a script, where the stacktrace will not be available</param>
        public PalActivityRuntimeError(string message, PalError reason, string localizationkey, object[] localizationArguments, bool isRaisedFromScript) : this(message, reason, null, localizationkey, localizationArguments)
        {
            // Set after the chained constructor has run, so the error category is already computed
            // when this flag is assigned.
            this.RaisedFromScript = isRaisedFromScript;
        }

        /// <summary>
        /// Initializes a new instance of the PalActivityRuntimeError class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="reason">Reason of Activity Exception</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that fis the inner exception.</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        public PalActivityRuntimeError(string message, PalError reason, Exception innerException, string localizationkey, params object[] localizationArguments)
            : base(message, innerException, localizationkey, localizationArguments, (int)reason)
        {
            // The reason is also passed to the base as the error code, so Reason and ErrorCodeId
            // hold the same number.
            this.reason = reason;
            // Must run after the base constructor, because the category lookup reads ErrorCodeId.
            this.InitCategory();
        }

        /// <summary>
        /// Gets error reason
        /// </summary>
        public PalError Reason
        {
            get
            {
                return this.reason;
            }
        }

        /// <summary>
        /// Converts an error code to a formatted error code string
        /// </summary>
        /// <param name="errorCode">Input error code</param>
        /// <returns>Returns the formatted value of the error code as string</returns>
        public static string ToFormattedErrorCodeText(int errorCode)
        {
            // Pads to at least four digits: 42 gives "M0042", 12345 gives "M12345"; a negative
            // code keeps its minus sign.
            return string.Format("M{0:0000}", errorCode);
        }

        /// <summary>
        /// Gets the error code of this exception object in the format M0000 (M[errorcode])
        /// </summary>
        public string FormattedErrorCode
        {
            get
            {
                return ToFormattedErrorCodeText(this.ErrorCodeId);
            }
        }

        /// <summary>
        /// Gets the Error Category
        /// </summary>
        public PalErrorCategories ErrorCategory { get; private set; }

        /// <summary>
        /// Initializes the Category of the Error.
        /// </summary>
        private void InitCategory()
        {
            // Categories are treated as the starting values of consecutive code ranges; the lower
            // bound is inclusive and the next start is exclusive. For example, with starts 1000
            // and 2000, code 1500 falls into the 1000 category.
            PalErrorCategories lastValue = PalErrorCategories.None;

            int rangeStart;
            int rangeEnd;
            foreach (PalErrorCategories curValue in GetPreparedErrorCodes())
            {
                rangeStart = (int)lastValue;
                rangeEnd = (int)curValue;
                // A code below the first listed start matches nothing, so ErrorCategory keeps its
                // default value.
                if (this.ErrorCodeId >= rangeStart && this.ErrorCodeId < rangeEnd)
                {
                    this.ErrorCategory = lastValue;
                    break;
                }

                lastValue = curValue;
            }
        }

        /// <summary>
        /// Gets the prepared error codes.
        /// </summary>
        /// <returns>returns a list of all prepared errors</returns>
        private static IEnumerable<PalErrorCategories> GetPreparedErrorCodes()
        {
            // The list is built lazily on first use and is not synchronized; concurrent first
            // calls may each build it, and the last one assigned is kept.
            if (preparedErrorCodes == null)
            {
                var errorList = new List<PalErrorCategories>();
                foreach (var value in EnumHelper.GetEnumValues<PalErrorCategories>())
                {
                    errorList.Add(value);
                }

                // The int.MaxValue sentinel closes the last range, so codes up to int.MaxValue - 1
                // still find the highest category. int.MaxValue itself never matches.
                errorList.Add((PalErrorCategories)int.MaxValue);

                // Skip(1) drops the first enumerated value before sorting; InitCategory starts
                // from None, so that value does not need to appear in the list. The order depends
                // on EnumHelper's enumeration order.
                preparedErrorCodes = errorList.Skip(1).OrderBy(f => (int)f).ToList();
            }

            return preparedErrorCodes;
        }
    }
}
