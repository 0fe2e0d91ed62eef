using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
  /// <summary>
  /// The root node of the administration console.
  /// </summary>
    public class RootNode : BaseNode
    {
        private const string EXPORT_SETTINGS_TAG = "Export Settings";
        private const string IMPORT_SETTINGS_TAG = "Import Settings";
        private const string ENABLE_TAG = "Enable";
        private const string SERVER_URL_TAG = "Service Endpoints";

        public RefreshNodesEventHandler nodeRefreshReq;

        /// <summary>
    /// Initializes a new instance of the RootNode class.
    /// </summary>
        public RootNode()
            : base( IconEnumeration.RootConect )
        {
            this.HelpTopic     = new HelpTopic("Overview").FullPath;

            // The constructor needs SAASnapIn.Current to be set already, because it attaches that
            // instance's root-node refresh handler here.
            this.needRefresh = false;
            nodeRefreshReq += SAASnapIn.Current.NodeRefresh_RootNodeFlag;

            // define special "startup" message view to be loaded first
            var startup = new MessageViewDescription();
            startup.DisplayName = "Starting...";
            startup.ViewType    = typeof(StartupMessageView);
            startup.IconId      = MessageViewIcon.Information;
            // The startup message view is the only view added and sits at index 0, so it is what
            // the console loads first for this node.
            this.ViewDescriptions.Add( startup );
            this.ViewDescriptions.DefaultIndex = 0;
        }  // RootNode



        #region OnAction

        /// <summary>
        /// Handle the active action.
        /// </summary>
        /// <param name="action">The active action.</param>
        protected override void OnAction(Action action, AsyncStatus status)
        {
            // A tag that is not a string throws InvalidCastException here. A null tag reaches the
            // default case.
            string actionTag = (string) action.Tag;
            switch ( actionTag )
            {
                case ENABLE_TAG:
                    // The same resource text is passed for both states, so this finds the last
                    // action tagged with that text, whatever its state.
                    Action modeAction = this.GetActionFromActionPanelViaTag(txtres.SnapIn_Enable, txtres.SnapIn_Enable);
                    // A Description equal to ENABLE_TAG means admin mode is being switched on.
                    // Anything else, including no matching action, takes the disable branch.
                    if (modeAction != null && modeAction.Description == ENABLE_TAG)
                    {  // Enabling the admin mode
                        // A true result returns early, so the icon, RestrictedMode and display
                        // name stay as they were.
                        if (SrvcAcc.SiteAdminModeSet(null, true))
                            return;
                        this.ImageIndex = this.SelectedImageIndex = (int)ImageList.AlertGold;
                        SAASnapIn.Current.RestrictedMode = true;
                    }
                    else
                    {  // Disabling the admin mode
                        if (SrvcAcc.SiteAdminModeSet(null, false))
                            return;
                        this.ImageIndex = this.SelectedImageIndex = (int)ImageList.RootConect;
                        SAASnapIn.Current.RestrictedMode = false;
                    }

                    this.RefreshDisplayName();
                    break;

                // These tags are literals, so they must match, character for character, the tags
                // of the enforce-login actions built elsewhere.
                case "Enable Enforce Login":
                    SAASnapIn.Current.SaveEnforceLoginStatus(true);
                    this.RefreshDisplayName();
                    break;

                case "Disable Enforce Login":
                    SAASnapIn.Current.SaveEnforceLoginStatus(false);
                    this.RefreshDisplayName();
                    break;

                case EXPORT_SETTINGS_TAG:
                    SAASnapIn.Current.ExportSettings();
                    break;

                case IMPORT_SETTINGS_TAG:
                    SAASnapIn.Current.ImportSettings();
                    break;

                case SERVER_URL_TAG:
                    ServiceAddressForm serviceAddressForm = new ServiceAddressForm();
                    // The finally block disposes the dialog after it closes, even if ShowDialog
                    // throws.
                    try
                    {
                        SnapIn.Console.ShowDialog(serviceAddressForm);
                    }
                    finally
                    {
                        serviceAddressForm?.Dispose();
                    }
                    break;

                    // Something went wrong.
                default:
                    // Any tag not listed above ends here, and the message quotes the tag or shows
                    // "null".
                    throw( new NotImplementedException( "Not implemented action tag in a console's root node: " + ( actionTag != null ? "\"" + actionTag + "\"" : "null" ) ) );
            }  // actionTag    
        }  // OnAction

        #endregion    

        #region OnAddPropertyPages
        /// <summary>
        /// send page to add properties
        /// </summary>
        protected override void OnAddPropertyPages(PropertyPageCollection ppc)
        {
            base.OnAddPropertyPages(ppc);

            // Clearing after the base call leaves the server page as the only page on the sheet.
            ppc.Clear();
            ServerPropertyPage serverPropertyPage = new ServerPropertyPage("Database properties", SAASnapIn.Current.SiteState, SAASnapIn.Current.DeploymentConfiguration);
            ppc.Add(serverPropertyPage);
        }  // OnAddPropertyPages

        #endregion

        #region RefreshDisplayName

        /// <summary>
    /// Refresh the root node displayname
    /// </summary>
        public void RefreshDisplayName()
        {
            // The resource string is a format pattern whose placeholder receives the deployment
            // description.
            DisplayName = string.Format( MMCSnapIn.txtres.SnapIn_RootDisplayName, SAASnapIn.Current.DeploymentConfiguration.Description() );
        }  // RefreshDisplayName
        #endregion

        #region Action configuration methods
        /// <summary>
        /// Actions configuration
        /// </summary>
        public void SetActions()
        {
            // Clearing first lets SetActions be called again without duplicating items.
            this.ActionsPaneItems.Clear();
            this.ActionsPaneItems.Add( new Action( SERVER_URL_TAG, "Shows a list of server addresses", (int) ImageList.Users, SERVER_URL_TAG ) );
            this.ActionsPaneItems.Add(new ActionSeparator());
            // Without authentication, only the service endpoint action and a separator are shown.
            if ( CalbeLorAdmin.Kernel.App.Authenticated )
            {  // only show the user admin functions if our user has logged in
                this.UpdateEnforceLoginAction( SAASnapIn.Current.EnforceLoginEnabled );

                this.ActionsPaneItems.Add( new ActionSeparator() );
                this.ActionsPaneItems.Add( new Action( EXPORT_SETTINGS_TAG, "Export Administration Settings", (int) ImageList.Export, EXPORT_SETTINGS_TAG ) );
                this.ActionsPaneItems.Add( new Action( IMPORT_SETTINGS_TAG, "Import Administration Settings", (int) ImageList.Import, IMPORT_SETTINGS_TAG ) );
            }
        }  // SetActions


        /// <summary>
        /// Returns the action which has the specified tag associated (either Off or On, whichever is found last)
        /// </summary>
        /// <param name="tagOn">The tag text to be matched against the value in the On state</param>
        /// <param name="tagOff">The tag text to be matched against the value in the Off state</param>
        /// <returns>The found action or, if not found, null</returns>
        internal Action GetActionFromActionPanelViaTag(string tagOn, string tagOff)
        {
            Action actionFound = null;

            // Every item is scanned, so the last match wins. Items with a null tag are skipped.
            foreach ( ActionsPaneItem actionItem in this.ActionsPaneItems )
            {
                if (actionItem.Tag != null)
                {
                    string tag = actionItem.Tag.ToString();
                    // string.Compare is culture-sensitive and case-sensitive, so tags must match
                    // exactly in case.
                    if(string.Compare(tagOff, tag) == 0 || string.Compare(tagOn, tag) == 0)
                    {
                        // A matching item that is not an Action yields null here and can replace
                        // an earlier match.
                        actionFound = actionItem as Action;
                    }
                }
            }

            return actionFound;
        }  // GetActionFromActionPanelViaTag

        /// <summary>
        /// EnforceLoginEnabled configuration
        /// </summary>
        /// <param name="EnforceLoginEnabled">Admin properties</param>
        internal void UpdateEnforceLoginAction(bool EnforceLoginEnabled)
        {
            // One action offers the opposite of the current state; its tag is the literal OnAction switches on.
            Action action = this.GetActionFromActionPanelViaTag( "Enable Enforce Login", "Disable Enforce Login" );
            if ( action == null )
            {
                action = new Action();
                this.ActionsPaneItems.Add( action );
            }
            action.Tag         = EnforceLoginEnabled ? "Disable Enforce Login" : "Enable Enforce Login";
            action.Description = EnforceLoginEnabled ? "Let clients in without logging on" : "Make clients log on";
            action.DisplayName = (string) action.Tag;
        }  // UpdateEnforceLoginAction

        #endregion

    }  // RootNode

}  // namespace CalbeLorAdmin.MMCSnapIn
