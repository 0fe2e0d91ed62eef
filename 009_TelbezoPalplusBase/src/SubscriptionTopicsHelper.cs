/*
 * Parses a topic name into SubscriptionTopics; the extension form ignores its receiver and
 * delegates.
 */
using System;

namespace Telbezo.Palplus.Base
{
    public static class SubscriptionTopicsHelper
    {
        public static SubscriptionTopics Parse(this SubscriptionTopics subscriptionTopics, string topicToParse)
        {
            return ParseSubscriptionTopic(topicToParse);
        }

        public static SubscriptionTopics ParseSubscriptionTopic(string topic)
        {
            // Matching is case-sensitive, and an unknown name throws ArgumentException.
            return (SubscriptionTopics)Enum.Parse(typeof(SubscriptionTopics), topic, false);
        }

    }
}
