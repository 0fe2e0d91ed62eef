/*
 * Ties a validation message to the activity it concerns. The topic, which ParameterName exposes,
 * is either an explicit parameter name or the activity's name, and it fills both of the base
 * class's first two arguments.
 */
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal class ActivityValidationMessage : ValidationMessage, IActivityValidationMessage
    {
        internal ActivityValidationMessage(IActivity activity, string message, string topic)
            : base(topic, topic, message)
        {
            this.Activity = activity;
        }

        internal ActivityValidationMessage(IActivity activity, string message)
            : base(activity.Name, activity.Name, message)
        {
            this.Activity = activity;
        }

        public string ParameterName
        {
            get
            {
                return this.Topic;
            }
        }

        public IActivity Activity { get; private set; }
    }
}
