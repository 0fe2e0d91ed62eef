using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.Controls.Wizard;
using Xunit;

namespace CalbeLorAdmin.AddOnWizards.Tests
{
    /// <summary>
    /// The add-on wizard in simple mode, as the admin console shows it: choose a package (made by the generator),
    /// accept that it is unsigned, install, read the summary. The install runs into the configuration database.
    /// </summary>
    public class AddOnWizardTests
    {
        private const string AddOnGuid = "7a4c2e19-1b6d-4c8e-a3f5-2d9e8b1c0a47";

        private static string Generate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "AddOnWizards.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "OrderAddOn.xml", "Orders.lyt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            string package = Path.Combine(dir, "orders.sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"Wizard Order Add-On\" -version 2.0 -addon",
                exe, Path.Combine(dir, "OrderAddOn.xml"), package, AddOnGuid);
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            return package;
        }

        private static void Remove()
        {
            var installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid);
            if (installed.tblAddOn.Count > 0)
                DBLayer.AddOns.AddOnDelete(installed, new System.Collections.Generic.List<string> { "c2000000-0000-0000-0000-000000000001" }, null, null, null, 1);
        }

        [Fact]
        public void User_installs_an_unsigned_package_in_simple_mode()
        {
            Remove();
            string package = Generate();
            var wizard = new Wizard<AddOnWizardParametersStub>();
            wizard.Parameters.SimpleModeWizard = true;
            var select = new AddOnWizardPackageSelect();
            var signature = new AddOnWizardDigitalSignature();
            var installation = new AddOnWizardInstallation();
            var finish = new AddOnWizardFinish();
            foreach (WizardPage page in new WizardPage[] { select, signature, installation, finish })
                wizard.AddPage(page);

            Func<string, Control> find = name => select.TopLevelControl.Controls.Find(name, true).First();
            string status = null;
            string summary = null;
            Exception failure = null;
            int step = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    switch (step)
                    {
                        case 0:
                            select.AddOnPath = package;
                            ((Button)find("btnNext")).PerformClick();
                            status = find("lblSignatureStatus").Text;
                            // Next waits for the user's acceptance of the unsigned package.
                            Assert.False(find("btnNext").Enabled);
                            ((CheckBox)find("cbAcceptSignature")).Checked = true;
                            ((Button)find("btnNext")).PerformClick();
                            step = 1;
                            break;
                        case 1:
                            if (!finish.Visible)
                                break;
                            summary = find("lblInfo").Text;
                            step = 2;
                            timer.Stop();
                            ((Button)find("btnFinish")).PerformClick();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    timer.Stop();
                    ((Form)select.TopLevelControl).Close();
                }
            };
            timer.Start();
            try
            {
                wizard.ShowDialog();
                if (failure != null)
                    throw new Xunit.Sdk.XunitException(failure.ToString());

                Assert.Equal("The package is not digitally signed.", status);
                Assert.StartsWith("The add-on process completed successfully.", summary);
                Assert.Contains("Wizard Order Add-On: installed successfully.", summary);
                Assert.Contains("The add-on defines new features to authorise.", summary);
                Assert.Equal("2.0", DBLayer.AddOns.AddOnGetByGuid(AddOnGuid).tblAddOn[0].AddOnVersion);
            }
            finally
            {
                Remove();
            }
        }
    }
}
