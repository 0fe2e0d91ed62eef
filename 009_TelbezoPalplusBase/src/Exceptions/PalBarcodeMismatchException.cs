namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// An PalBarcodeMismatchException is thrown when a barcode does not match to the job description.
    /// </summary>
    public class PalBarcodeMismatchException : PalActivityRuntimeError
    {
        /// <summary>
        /// Initializes a new instance of the PalBarcodeMismatchException class.
        /// </summary>
        /// <param name='message'>Error message to include in the exception for throwing</param>
        /// <param name="reason">Reason of Activity Exception</param>
        /// <param name="localizationkey">Key to use at the client site to get a localized message</param>
        /// <param name="localizationArguments">Array of arguments to pass to the localized message (use string.Format formatting characters)</param>
        /// <param name="expectedBarcode">Value of the barcode that was expected by the activity</param>
        /// <param name="actualBarcode">Value of the barcode that was actually read by the scale</param>
        public PalBarcodeMismatchException(string message, PalError reason, string localizationkey, object[] localizationArguments, string expectedBarcode, string actualBarcode)
            : base(message, reason, null, localizationkey, localizationArguments)
        {
            // Either barcode may be null; both values are stored unchanged.
            this.ExpectedBarcode = expectedBarcode;
            this.ActualBarcode = actualBarcode;
        }

        /// <summary>
        /// Gets the value of the barcode that was expected by the activity
        /// </summary>
        public string ExpectedBarcode { get; private set; }

        /// <summary>
        /// Gets the value of the barcode that was actually read by the scale
        /// </summary>
        public string ActualBarcode { get; private set; }
    }
}
