/*
 * Adds a node to the console tree that opens the API registration control, APIRegisterSiteControl,
 * as its only view and offers just the Refresh verb.
 */
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node of the site's registration with the API service.
    /// </summary>
    public class APINode : BaseNode
    {
        public APINode()
            : base(IconEnumeration.Connection)
        {
            this.DisplayName = "API";
            this.HelpTopic = new HelpTopic("APINode").FullPath;
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            // The form view hosts the control in the result pane, and index 0 makes it the view
            // shown when the node is selected.
            FormViewDescription view = new FormViewDescription(typeof(APIRegisterSiteControl));
            view.DisplayName = "API";
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
        }
    }
}
