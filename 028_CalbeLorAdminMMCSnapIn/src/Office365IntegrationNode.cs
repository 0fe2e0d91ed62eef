/*
 * Defines the scope node for the site's Office 365 integration settings. It offers only the
 * Refresh verb and has a single list view, Office365IntegrationMMCListView, which the console
 * creates when the node is selected.
 */
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node listing the site's Office 365 integration settings.
    /// </summary>
    public class Office365IntegrationNode : BaseNode
    {
        /// <summary>The node's list, once shown.</summary>
        public Office365IntegrationMMCListView ListView;

        public Office365IntegrationNode()
            : base(IconEnumeration.Messaging)
        {
            this.DisplayName = "Office 365 Integration";
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            MmcListViewDescription view = new MmcListViewDescription();
            view.DisplayName = "Office 365 Integration";
            view.ViewType = typeof(Office365IntegrationMMCListView);
            this.ViewDescriptions.Add(view);
            // Only one description has been added, so index 0 makes that list the view shown
            // first.
            this.ViewDescriptions.DefaultIndex = 0;
        }
    }
}
