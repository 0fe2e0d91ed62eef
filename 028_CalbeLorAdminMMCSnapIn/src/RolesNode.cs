using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node listing the site's roles; a role's features are authorised from its row (ManageFeaturesForRoleForm).
    /// </summary>
    public class RolesNode : BaseNode
    {
        public RolesNode()
            : base(IconEnumeration.Role)
        {
            this.DisplayName = "Roles";
            this.HelpTopic = new HelpTopic("RolesNode").FullPath;
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            MmcListViewDescription view = new MmcListViewDescription();
            view.DisplayName = "Roles";
            view.ViewType = typeof(RolesMMCListView);
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
        }
    }
}
