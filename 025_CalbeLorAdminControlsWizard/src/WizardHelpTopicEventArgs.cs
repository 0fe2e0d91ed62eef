/*
 * Carries the help topic for a help request, which Wizard passes on unchanged to its subscribers,
 * plus a settable Handled flag.
 */
namespace CalbeLorAdmin.Controls.Wizard
{
    using System;

    public sealed class WizardHelpTopicEventArgs : EventArgs
    {
        public WizardHelpTopicEventArgs(HelpTopic topic)
        {
            this.HelpTopic = topic;
        }

        public HelpTopic HelpTopic { get; set; }

        public bool Handled { get; set; } 
    }
}
