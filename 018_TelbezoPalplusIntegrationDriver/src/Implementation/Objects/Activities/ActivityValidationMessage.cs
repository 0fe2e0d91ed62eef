/*
 * Validation message tied to an activity and always created at Info severity; its topic doubles as
 * the parameter name it reports.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    // class exposed but only here. Cannot be interact by others assemblies
    internal class ActivityValidationMessage : ValidationMessage, IActivityValidationMessage
    {
        /// <summary>
        /// The topic fills both the topic and the label, so ParameterName returns the given topic
        /// and Message formats with it.
        /// </summary>
        internal ActivityValidationMessage(IActivity activity, string message, string topic)
            : base(topic, topic, message, MessageSeverity.Info)
        {
            this.Activity = activity;
        }

        /// <summary>
        /// With no topic, the activity's name serves as topic and label, so ParameterName returns
        /// the activity name; the activity must not be null here.
        /// </summary>
        internal ActivityValidationMessage(IActivity activity, string message)
            : base(activity.Name, activity.Name, message, MessageSeverity.Info)
        {
            this.Activity = activity;
        }

        /// <see cref="IActivityValidationMessage.ParameterName"/>
        public string ParameterName { get { return Topic; } }

        /// <see cref="IActivityValidationMessage.Activity"/>
        public IActivity Activity { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} [{1}]", Message, Topic);
        }
    }
}
