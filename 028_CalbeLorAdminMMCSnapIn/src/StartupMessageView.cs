/*
 * Shows the site's status in the root node's message view, logging on to the admin service first
 * if not yet authenticated. ShowSiteStatus picks one of three messages. It runs again when the
 * root node raises Refreshed, and when the user refreshes the view, which logs on again before
 * showing it.
 */
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The root node's first view: while it shows, the snap-in logs on to the admin service; it then tells how the
    /// site stands.
    /// </summary>
    public class StartupMessageView : MessageView
    {
        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            if (!App.Authenticated)
            {
                SAASnapIn.Current.Logon();
            }
            ShowSiteStatus();
            ((BaseNode)this.ScopeNode).Refreshed += RootNode_Refreshed;
        }

        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= RootNode_Refreshed;
        }

        /// <summary>The snap-in logged on again (another configuration database): the view shows the new state.</summary>
        private void RootNode_Refreshed(object sender, System.EventArgs e)
        {
            ShowSiteStatus();
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            SAASnapIn.Current.Logon();
            ShowSiteStatus();
        }

        private void ShowSiteStatus()
        {
            SAASnapIn snapIn = SAASnapIn.Current;
            // Checks run in order: no authentication gives an error, an incomplete site gives a
            // warning, and only then are the configuration database parameters read.
            if (!App.Authenticated)
            {
                IconId = MessageViewIcon.Error;
                BodyText = "The admin service cannot be reached.";
            }
            else if (snapIn.SiteState.HasFlagSet(SiteState.Incomplete))
            {
                IconId = MessageViewIcon.Warning;
                BodyText = "The site has no configuration database yet. Open the properties of this node to pick the server and database, and to create it.";
            }
            else
            {
                string server, database;
                SrvcAcc.ConfigDBParametersGet(null, out server, out database);
                IconId = MessageViewIcon.Information;
                // With database Cfg on server Srv1 and restricted mode on, the text reads:
                // Connected to the configuration database "Cfg" on server "Srv1" (description), in
                // restricted mode.
                BodyText = string.Format("Connected to the configuration database \"{0}\" on server \"{1}\" ({2}){3}.",
                    database, server, snapIn.DeploymentConfiguration.Description(), snapIn.RestrictedMode ? ", in restricted mode" : string.Empty);
            }
        }
    }
}
