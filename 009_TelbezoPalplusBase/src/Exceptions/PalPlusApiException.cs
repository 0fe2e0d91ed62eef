namespace Telbezo.Palplus.Base.Exceptions
{
    using System;

    /// <summary>
    /// The PAL+ Application requests data from the 3rd Party Application via an API.
    /// If the data can not fetched successfully, PalPlusApiException is thrown.
    /// </summary>
    public class PalPlusApiException : PalException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PalPlusApiException"/> class.
        /// </summary>
        public PalPlusApiException() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalPlusApiException class.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        public PalPlusApiException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PalPlusApiException class with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error message to include in the exception for throwing</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public PalPlusApiException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }
    }
}
