/*
 * Gives the site a Logging scope node whose only view, the default, is a form view
 * (LoggingFormView) hosting LoggingControl.
 */
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node setting how much the site's clients log.
    /// </summary>
    public class LoggingNode : BaseNode
    {
        public LoggingNode()
            : base(IconEnumeration.Event)
        {
            this.DisplayName = "Logging";
            this.HelpTopic = new HelpTopic("LoggingNode").FullPath;
            FormViewDescription view = new FormViewDescription(typeof(LoggingControl));
            view.DisplayName = "Logging";
            view.ViewType = typeof(LoggingFormView);
            this.ViewDescriptions.Add(view);
            // Index 0 is the form view just added, which is the node's only view.
            this.ViewDescriptions.DefaultIndex = 0;
        }
    }
}
