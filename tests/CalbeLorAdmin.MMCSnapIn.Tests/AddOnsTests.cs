/*
 * Builds an add-on package, installs it through the admin service, and then drives the snap-in's
 * Add-Ons node over it. The Install helper runs the generator executable under mono in a scratch
 * folder and reads the package's first component and file hash. It then starts the install task
 * and polls it until it leaves Processing. The test refreshes the node, checks its one child and
 * that child's property pages, and runs the install action to see the wizard open. The snap-in
 * root comes from the shared class fixture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Packager;
using Microsoft.ManagementConsole;
using Xunit;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>The Add-Ons node over an add-on the generator (026) packaged and the admin service installed.</summary>
    public class AddOnsTests : IClassFixture<SnapInFixture>
    {
        private readonly SnapInFixture site;

        public AddOnsTests(SnapInFixture site)
        {
            this.site = site;
        }

        /// <summary>Packages OrderAddOn.xml with the generator and installs its add-on as the wizard does (SrvcAcc).</summary>
        private static void Install()
        {
            // A new GUID-named temp folder keeps each call's package and copied inputs apart.
            string dir = Path.Combine(Path.GetTempPath(), "MMCSnapIn.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The generator runs with this folder as its working directory, so the manifest and
            // layout it reads are copied here from the test output folder.
            foreach (string f in new[] { "OrderAddOn.xml", "Orders.lyt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            string package = Path.Combine(dir, "orders.sdbx");
            // The generator's path is mono's first argument, and a fresh GUID gives each package
            // its own identity.
            string args = string.Format("\"{0}\" package OrderAddOn.xml -outfile \"{1}\" -guid {2} -name \"Order Add-On\" -version 1.0 -addon",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe"), package, Guid.NewGuid());
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            string component, hash;
            using (PackageFile pf = PackageFile.Open(package))
            {
                component = pf.GetComponents()[0];
                // Only the first component and the first key of its file list are used, and that
                // key is the hash handed to the install call.
                hash = pf.GetAddOnFileList(component, UnpackBehaviour.None).Keys.First();
            }
            Guid task = Guid.NewGuid();
            // The test expects false here, and the call only starts the task that is polled below.
            Assert.False(SrvcAcc.AddOnInstall(null, task, File.ReadAllBytes(package), null, null, null, null, component, hash));
            AsyncTaskStatus status;
            // The sleep comes before each poll, so status is set before the loop test reads it.
            // Any state other than Processing ends the loop, and status.Result becomes the
            // assertion's message.
            do
            {
                Thread.Sleep(100);
                SrvcAcc.AddOnGetProgressStatus(null, task, out status);
            }
            while (status.Status == AsyncTaskStatus.CheckStatus.Processing);
            Assert.True(status.Status == AsyncTaskStatus.CheckStatus.Success, status.Result);
        }

        [Fact]
        public void The_node_lists_an_installed_add_on_whose_pages_show_its_manifest_and_conflicts_and_installing_opens_the_wizard()
        {
            Install();
            // Install runs before the refresh so the node shows the new add-on. Single and
            // Assert.Single fail if the fixture database already holds another add-on.
            AddOnsNode addOns = site.Root.Children.OfType<AddOnsNode>().Single();
            addOns.DoRefresh();
            AddOnNode addOn = Assert.IsType<AddOnNode>(Assert.Single(addOns.Children));
            Assert.Equal("Order Add-On 1.0", addOn.DisplayName);

            PropertyPageCollection pages = addOn.GetPropertyPages();
            // Pages are checked in order: index 0 is General Properties, and index 2, Defines
            // Features, must list the "Orders" feature.
            Assert.Equal(new[] { "General Properties", "Dependencies", "Defines Features", "Requires Features", "Files", "Conflicts" }, pages.Select(p => p.Title));
            ListView general = pages[0].Control.Controls.OfType<ListView>().Single();
            Assert.Contains(general.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "Order Add-On");
            Assert.Contains(pages[2].Control.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>(), i => i.Text == "Orders");

            string wizard = null;
            // Any message box is answered with its "Yes" button. The wizard's type name is
            // recorded and its Cancel button clicked, so DoAction can return.
            Modal.With<Form>(() => addOns.DoAction(Modal.Action(addOns.ActionsPaneItems, "InstallAddOn")), form =>
            {
                wizard = form.GetType().Name;
                Modal.Find<Button>(form, "btnCancel").PerformClick();
            }, "Yes");
            Assert.Equal("MainWizardForm", wizard);
        }
    }
}
