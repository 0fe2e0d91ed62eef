using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Properties;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The administration snap-in the management console loads: it hands the console the root node, logs on to
    /// the admin service, builds the standard nodes under the root and keeps the site-wide state its nodes and
    /// pages read (deployment, site state, restricted mode, enforce login).
    /// </summary>
    [SnapInSettings("{7C2E1B9A-4F0D-4E8B-9B3A-2D6F5C1E8A40}", DisplayName = "CalbeLor Administration",
        Description = "Administers the CalbeLor site: its configuration database, licence, users, companies and add-ons.")]
    public class SAASnapIn : SnapIn
    {
        /// <summary>The parameter that holds whether clients must log on, "True" or "False".</summary>
        public const string ENFORCE_LOGIN_PARAMETER = "RequireClientLogon";

        private bool _restrictedMode;

        public SAASnapIn()
        {
            Current = this;
            LoadImages();
        }

        /// <summary>The snap-in the console has loaded.</summary>
        public static SAASnapIn Current { get; private set; }

        /// <summary>The scope node whose view the console shows last.</summary>
        public static ScopeNode CurrentNode { get; set; }

        public ServerDeploymentConfiguration DeploymentConfiguration { get; private set; }

        /// <summary>The configuration database's state, as found at logon.</summary>
        public SiteState SiteState { get; private set; }

        public bool CloudHosted
        {
            get { return DeploymentConfiguration == ServerDeploymentConfiguration.OnCloud; }
        }

        /// <summary>On when appSettings "CoreDeveloperMode" is "true": core targets may then be edited.</summary>
        public bool CyraliaCoreDeveloperMode
        {
            get { return String.Equals(ConfigurationManager.AppSettings["CoreDeveloperMode"], "true", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>Whether clients must log on (the site parameter RequireClientLogon).</summary>
        public bool EnforceLoginEnabled
        {
            get { return ParametersHolder.Current[ENFORCE_LOGIN_PARAMETER] == true.ToString(); }
        }

        /// <summary>
        /// Whether the site is in restricted (admin) mode. The root node's restricted-mode action offers the
        /// opposite of what is set.
        /// </summary>
        public bool RestrictedMode
        {
            get { return _restrictedMode; }
            set
            {
                _restrictedMode = value;
                RootNode root = this.RootNode as RootNode;
                if (root == null)
                    return;
                root.ImageIndex = root.SelectedImageIndex = (int)(value ? BaseNode.ImageList.AlertGold : BaseNode.ImageList.RootConect);
                Action action = root.GetActionFromActionPanelViaTag(txtres.SnapIn_Enable, txtres.SnapIn_Enable);
                if (action != null)
                {
                    action.DisplayName = value ? txtres.SnapIn_DisableRestrictedMode : txtres.SnapIn_EnableRestrictedMode;
                    action.Description = value ? "Disable" : txtres.SnapIn_Enable;
                }
            }
        }

        protected override void OnInitialize()
        {
            RootNode root = new RootNode();
            root.EnabledStandardVerbs = StandardVerbs.Properties | StandardVerbs.Refresh;
            this.RootNode = root;
            root.RefreshDisplayName();
            root.SetActions();
        }

        #region Logon and nodes

        /// <summary>
        /// Logs on to the admin service: finds how the site is deployed and the state of its configuration database,
        /// then builds the root's actions and, for a configured site, its standard nodes. Where the service cannot be
        /// reached the site shows as disconnected.
        /// </summary>
        public void Logon()
        {
            RootNode root = (RootNode)this.RootNode;
            App.Authenticated = false;
            SiteState state;
            Version activeVersion, initialVersion;
            if (SrvcAcc.SiteStatus(null, out state, out activeVersion, out initialVersion))
            {
                DeploymentConfiguration = ServerDeploymentConfiguration.Unknown;
            }
            else
            {
                DeploymentConfiguration = "OnCloud".Equals(ConfigurationManager.AppSettings["InstallationType"], StringComparison.OrdinalIgnoreCase)
                    ? ServerDeploymentConfiguration.OnCloud : ServerDeploymentConfiguration.OnPremise;
                SiteState = state;
                App.Authenticated = true;
            }

            root.Children.Clear();
            root.RefreshDisplayName();
            root.SetActions();
            if (App.Authenticated && SiteState.HasFlagSet(SiteState.Registered))
            {
                ParametersHolder.Current.Reload();
                root.ActionsPaneItems.Add(new Action(txtres.SnapIn_EnableRestrictedMode, txtres.SnapIn_Enable, (int)BaseNode.ImageList.AlertGold, txtres.SnapIn_Enable));
                RestrictedMode = ParametersHolder.Current[SrvcAcc.RESTRICTED_MODE_PARAMETER] == true.ToString();
                CreateStdNodes();
            }
            else
            {
                RestrictedMode = false;
            }
        }

        /// <summary>The standard nodes under the root, built afresh.</summary>
        public void CreateStdNodes()
        {
            ScopeNode root = this.RootNode;
            root.Children.Clear();

            RegisteringNode licence = new RegisteringNode();
            UsersNode users = new UsersNode();
            LoggingNode logging = new LoggingNode();
            APINode api = new APINode();
            Office365IntegrationNode office365 = new Office365IntegrationNode();

            BaseNode settings = FormNode("Settings", IconEnumeration.Configuration, typeof(EmailSettingsControl), "E-Mail Settings");
            settings.Children.Add(FormNode("Notifications", IconEnumeration.Notifications, typeof(NotificationsSettingsControl), "Notification Settings"));
            settings.Children.Add(FormNode("Self Service", IconEnumeration.Configuration, typeof(SelfServiceSettingsControl), "Self Service Settings"));
            settings.Children.Add(FormNode("Purchase Order Authorisation", IconEnumeration.Security, typeof(POPAuthorisationSettingsControl), "Authorisation Settings"));
            settings.Children.Add(FormNode("Online Payments", IconEnumeration.OnlinePayments, typeof(SagePayControl), "Online Payments"));

            root.Children.AddRange(new ScopeNode[]
            {
                licence,
                users,
                new RolesNode(),
                new FeaturesNode(),
                new CompaniesNode(),
                new AddOnsNode(),
                new AlertsNode(),
                logging,
                api,
                office365,
                settings
            });
        }

        private static BaseNode ListNode(string name, IconEnumeration icon, Type listViewType)
        {
            BaseNode node = new BaseNode(icon) { DisplayName = name };
            node.ViewDescriptions.Add(new MmcListViewDescription { DisplayName = name, ViewType = listViewType });
            node.ViewDescriptions.DefaultIndex = 0;
            return node;
        }

        private static BaseNode FormNode(string name, IconEnumeration icon, Type controlType, string viewName, Type viewType = null)
        {
            BaseNode node = new BaseNode(icon) { DisplayName = name };
            FormViewDescription view = new FormViewDescription(controlType) { DisplayName = viewName };
            if (viewType != null)
                view.ViewType = viewType;
            node.ViewDescriptions.Add(view);
            node.ViewDescriptions.DefaultIndex = 0;
            return node;
        }

        /// <summary>
        /// Raised by the root node when what the snap-in shows depends on changed (another configuration database):
        /// the snap-in logs on again.
        /// </summary>
        public void NodeRefresh_RootNodeFlag(object sender, RefreshNodesEventArgs e)
        {
            Logon();
            ((BaseNode)this.RootNode).RefreshList();
        }

        /// <summary>Selects the node in the console's scope tree.</summary>
        public void SelectNode(ScopeNode node)
        {
            CurrentNode = node;
            this.Console.SelectScopeNode(node);
        }

        /// <summary>What a finished progress form leaves: the console's cursor back to normal.</summary>
        public void ResetProgressForm()
        {
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Root actions

        /// <summary>Stores whether clients must log on and offers the opposite on the root node.</summary>
        public void SaveEnforceLoginStatus(bool enabled)
        {
            ParametersHolder.Current[ENFORCE_LOGIN_PARAMETER] = enabled.ToString();
            ParametersHolder.Current.Save();
            ParametersHolder.Current.Reload();
            ((RootNode)this.RootNode).UpdateEnforceLoginAction(EnforceLoginEnabled);
        }

        /// <summary>Asks where to and writes the site's administration settings to a file.</summary>
        public void ExportSettings()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Title = "Export Administration Settings", Filter = SettingsFilter, FileName = "AdministrationSettings.xml" })
            {
                if (this.Console.ShowDialog(dialog) == DialogResult.OK)
                    ExportSettings(dialog.FileName);
            }
        }

        /// <summary>Writes the site's administration settings (its parameters) to <paramref name="fileName"/>.</summary>
        public bool ExportSettings(string fileName)
        {
            ParametersList parameters;
            if (SrvcAcc.ParametersGetList(null, out parameters))
                return false;
            parameters.WriteXml(fileName);
            MsgBox.Information((IWin32Window)null, string.Format("{0} settings exported to {1}.", parameters.tblParameters.Count, fileName));
            return true;
        }

        /// <summary>Asks for a file exported before and takes the site's administration settings from it.</summary>
        public void ImportSettings()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = "Import Administration Settings", Filter = SettingsFilter })
            {
                if (this.Console.ShowDialog(dialog) == DialogResult.OK)
                    ImportSettings(dialog.FileName);
            }
        }

        /// <summary>
        /// Stores the settings <paramref name="fileName"/> holds and shows what they change on the root node
        /// (restricted mode, enforce login).
        /// </summary>
        public bool ImportSettings(string fileName)
        {
            ParametersList parameters = new ParametersList();
            try
            {
                parameters.ReadXml(fileName);
            }
            catch (Exception ex)
            {
                MsgBox.Error(null, "The file " + fileName + " holds no administration settings.", ex);
                return false;
            }
            if (SrvcAcc.ParametersUpdate(null, parameters))
                return false;

            ParametersHolder.Current.Reload();
            RestrictedMode = ParametersHolder.Current[SrvcAcc.RESTRICTED_MODE_PARAMETER] == true.ToString();
            RootNode root = (RootNode)this.RootNode;
            root.UpdateEnforceLoginAction(EnforceLoginEnabled);
            root.RefreshDisplayName();
            MsgBox.Information((IWin32Window)null, string.Format("{0} settings imported from {1}.", parameters.tblParameters.Count, fileName));
            return true;
        }

        private const string SettingsFilter = "Administration settings (*.xml)|*.xml|All files (*.*)|*.*";

        #endregion

        #region Progress of company databases

        /// <summary>Creates a company's database with the progress form; true once it is created.</summary>
        public bool StartDBCreateProgress(string serverName, string databaseName, string companyName)
        {
            using (DBCreateProgressForm form = new DBCreateProgressForm(serverName, databaseName, DateTime.Today.Year, DateTime.Today.Month, companyName))
                return form.ShowDialog() == DialogResult.OK;
        }

        /// <summary>Updates a company's database with the progress form.</summary>
        public void StartDBUpdateProgress(string serverName, string databaseName, int companyID)
        {
            using (DBUpdateProgressForm form = new DBUpdateProgressForm(serverName, databaseName, companyID))
                form.ShowDialog();
        }

        #endregion

        /// <summary>The node icons, in the order of IconEnumeration.</summary>
        private void LoadImages()
        {
            Dictionary<IconEnumeration, Image> images = new Dictionary<IconEnumeration, Image>
            {
                { IconEnumeration.OK, Resources.Green_16 },
                { IconEnumeration.Exclamation, Resources.Amber_16 },
                { IconEnumeration.Error, Resources.Red_16 },
                { IconEnumeration.AddNew, Resources.add_16 },
                { IconEnumeration.User, Resources.logon },
                { IconEnumeration.Locked, Resources.lock_16 },
                { IconEnumeration.Delete, Resources.del_16 },
                { IconEnumeration.Connection, Resources.connect_16 },
                { IconEnumeration.Security, Resources.security_16 },
                { IconEnumeration.Unlocked, Resources.ulock_16 },
                { IconEnumeration.RootConect, Resources.Root_32.ToBitmap() },
                { IconEnumeration.RootRestricted, Resources.RootRestricted_32.ToBitmap() },
                { IconEnumeration.Alerts, Resources.Amber_24 },
                { IconEnumeration.Configuration, Resources.confg_16 },
                { IconEnumeration.Company, Resources.Server },
                { IconEnumeration.License, Resources.record_16 },
            };
            foreach (IconEnumeration icon in Enum.GetValues(typeof(IconEnumeration)))
            {
                Image image;
                if (!images.TryGetValue(icon, out image))
                    image = Resources.notep_16;
                SmallImages.Images.Add(image);
                LargeImages.Images.Add(image);
            }
        }
    }
}
