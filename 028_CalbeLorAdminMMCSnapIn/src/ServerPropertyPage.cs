using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The root node's property page: the server and database of the site's configuration database, with its
    /// create, update and test buttons and restricted mode (ServerPropertiesForm).
    /// </summary>
    public class ServerPropertyPage : PropertyPage
    {
        private readonly ServerPropertiesForm form;

        public ServerPropertyPage(string title, SiteState siteState, ServerDeploymentConfiguration deploymentConfiguration)
        {
            this.Title = title;
            form = new ServerPropertiesForm(this, siteState, deploymentConfiguration);
            this.Control = form;
            this.HelpTopic = form.HelpTopic.FullPath;
        }

        /// <summary>Set once the sheet has opened the page: changes from then on mark it dirty.</summary>
        public bool Initialized { get; private set; }

        protected override void OnInitialize()
        {
            Initialized = true;
        }

        protected override bool OnApply()
        {
            return form.OnApply();
        }

        /// <summary>Saves the page; where the configuration database changed, the snap-in shows the new one.</summary>
        protected override bool OnOK()
        {
            bool changed;
            if (!form.OnOK(out changed))
                return false;
            RootNode root = SAASnapIn.Current.RootNode as RootNode;
            if (changed && root != null && root.nodeRefreshReq != null)
                root.nodeRefreshReq(this, new RefreshNodesEventArgs());
            return true;
        }
    }
}
