/*
 * Holds a validation message whose raw text may contain a {0} placeholder for the topic; Message
 * fills it with the topic label, which falls back to the topic when empty.
 */
using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    public class ValidationMessage : IValidationMessage
    {
        readonly string topic;
        readonly string topicLabel;
        readonly string rawMessage;

        internal ValidationMessage(string topic, string topicLabel, string message, MessageSeverity severity)
        {
            // A null or empty message is rejected, so rawMessage always holds text after
            // construction.
            if (String.IsNullOrEmpty(message))
                throw new ArgumentException(nameof(message));

            this.topic = topic;
            this.topicLabel = topicLabel;
            this.Severity = severity;

            if (string.IsNullOrEmpty(topicLabel))
            {
                this.topicLabel = topic;
            }

            rawMessage = message;
        }

        /// <see cref="IValidationMessage.Severity" />
        public MessageSeverity Severity { get; private set; }

        public string Topic
        {
            get { return topic; }
        }

        public string GetMessage(string topicIdentifier)
        {
            try
            {
                // For example "{0} is out of range" with label "Speed" gives "Speed is out of
                // range"; a null identifier is formatted as an empty string.
                return rawMessage == null ? rawMessage : string.Format(rawMessage,  topicIdentifier ?? string.Empty);
            }
            catch (FormatException)
            {
                // Raw text that is not a valid format string, such as one with a lone brace, is
                // returned unchanged.
                return rawMessage;
            }
        }

        public string Message { get { return GetMessage(topicLabel); } }

        public override string ToString()
        {
            return Message;
        }
    }
}
