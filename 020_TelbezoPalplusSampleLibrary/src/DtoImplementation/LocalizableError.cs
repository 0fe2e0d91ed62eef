/*
 * Records one error as a numeric code, a localization key with its arguments, and a plain message.
 * Only the two constructors set these values, except that ReplaceLocalizationKey may swap the key
 * afterwards. The second constructor fills in a fixed internal-error key and code for callers that
 * have just a message.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.SampleLibrary.DtoImplementation
{
    public class LocalizableError : ILocalizableError
    {
        /// <summary>
        /// The key, arguments and message must not be null, though the key may be empty, which
        /// makes IsLocalizable false. The argument sequence is stored as passed, not copied.
        /// </summary>
        public LocalizableError(int code, string localizationKey, IEnumerable<object> localizationArguments, string message)
        {
            if (localizationKey == null)
            {
                throw new ArgumentNullException("localizationKey");
            }

            if (localizationArguments == null)
            {
                throw new ArgumentNullException("localizationArguments");
            }

            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.Code = code;
            this.LocalizationKey = localizationKey;
            this.LocalizationArguments = localizationArguments;
            this.Message = message;
        }

        /// <summary>
        /// Use this constructor to create a localizable error, which tells the operator that an internal error occured during runtime.
        /// </summary>
        /// <param name="message">Use this message to create a localizable error, which informs about an unexpected internal error.</param>
        public LocalizableError(string message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Uses code -1 and the scheduler's internal-runtime-error key with no arguments.
            this.Code = -1;
            this.LocalizationKey = MessagesKeys.Scheduler_InternalErrorDuringRuntime;
            this.LocalizationArguments = new List<object>();
            this.Message = message;
        }

        public bool IsLocalizable()
        {
            return !string.IsNullOrEmpty(this.LocalizationKey);
        }

        /// <summary>
        /// Empty text is refused as well as null, and both raise ArgumentNullException, so the key
        /// stays localizable once replaced.
        /// </summary>
        public void ReplaceLocalizationKey(string newLocalizationKey)
        {
            if (string.IsNullOrEmpty(newLocalizationKey))
            {
                throw new ArgumentNullException("newLocalizationKey");
            }

            this.LocalizationKey = newLocalizationKey;
        }

        public int Code { get; private set; }

        public string LocalizationKey { get; private set; }

        public IEnumerable<object> LocalizationArguments { get; private set; }

        public string Message { get; private set; }
    }
}
