/*
 * Adds the add-ons node, whose children are rebuilt from the service's add-on list at
 * construction, on Refresh and after an install. Its "Install Add-On..." action runs a six-page
 * wizard as a modal dialog. Afterwards it reloads both this list and the features node, if there
 * is one, because an install also changes the features.
 */
using System.Linq;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.AddOnWizards;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Controls.Wizard;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.Kernel;
using Action = Microsoft.ManagementConsole.Action;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The add-ons node: one child node (AddOnNode) per installed add-on, whose property sheet shows its manifest and
    /// its conflicts. An add-on is installed with the add-on wizard (024).
    /// </summary>
    public class AddOnsNode : BaseNode
    {
        /// <summary>
        /// Identifies the install action in OnAction; the action is created with this tag.
        /// </summary>
        private const string INSTALL_ADDON = "InstallAddOn";

        public AddOnsNode()
            : base(IconEnumeration.CoreComponents)
        {
            this.DisplayName = "Add-Ons";
            this.HelpTopic = new HelpTopic("AddOnsNode").FullPath;
            this.EnabledStandardVerbs = StandardVerbs.Refresh;
            FormViewDescription view = new FormViewDescription(typeof(AddOnsControl)) { DisplayName = "Add-On Management", ViewType = typeof(AddOnsFormView) };
            this.ViewDescriptions.Add(view);
            this.ViewDescriptions.DefaultIndex = 0;
            this.ActionsPaneItems.Add(new Action("Install Add-On...", "Install an add-on from a package", (int)IconEnumeration.AddCoreComponent, INSTALL_ADDON));
            LoadAddOns();
        }

        /// <summary>A node per installed add-on, afresh.</summary>
        public void LoadAddOns()
        {
            AddOn addOns;
            if (SrvcAcc.AddOnGetList(null, out addOns))
                return;
            this.Children.Clear();
            foreach (AddOn.tblAddOnRow row in addOns.tblAddOn)
                this.Children.Add(new AddOnNode(row.AddOnID, row.AddOnTitle + " " + row.AddOnVersion, row.AddOnIsCyraliaCoreComponent != 0));
        }

        protected override void OnRefresh(AsyncStatus status)
        {
            LoadAddOns();
        }

        protected override void OnAction(Action action, AsyncStatus status)
        {
            if ((string)action.Tag != INSTALL_ADDON)
                return;
            Wizard<AddOnWizardParametersStub> wizard = CreateInstallWizard();
            wizard.ShowDialog(Microsoft.ManagementConsole.Console.Window);
            // Reloads however the wizard ended, because the dialog's result is not checked.
            LoadAddOns();
            // An add-on brings its features.
            FeaturesNode features = (FeaturesNode)MiscTools.NodeFind(typeof(FeaturesNode));
            if (features != null)
                features.LoadFeatures();
        }

        /// <summary>The add-on wizard with the pages of an install: package, signature, add-on, conflicts, installation, summary.</summary>
        internal Wizard<AddOnWizardParametersStub> CreateInstallWizard()
        {
            Wizard<AddOnWizardParametersStub> wizard = new Wizard<AddOnWizardParametersStub>();
            wizard.Parameters.CloudHosted = SAASnapIn.Current.CloudHosted;
            foreach (WizardPage page in new WizardPage[] { new AddOnWizardPackageSelect(), new AddOnWizardDigitalSignature(), new AddOnWizardAppExtSelect(),
                new AddOnWizardConflicts(), new AddOnWizardInstallation(), new AddOnWizardFinish() })
                wizard.AddPage(page);
            return wizard;
        }
    }
}
