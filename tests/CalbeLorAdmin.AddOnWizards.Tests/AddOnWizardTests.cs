/*
 * Drives the add-on installation wizard from xUnit tests. Packages are built by running the
 * generator executable under mono, and add-ons are installed or removed through asynchronous
 * installation tasks, each polled until it leaves the processing state. The wizard pages are shown
 * modally, and a WinForms timer running inside the dialog's message loop plays the user's clicks
 * and answers. Each test removes the add-ons it installed in a finally block, so the configuration
 * database loses them even when an assertion fails. The steps refer to pages by their index in the
 * order the pages were added, so the step lists and that order must agree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalbeLorAdmin.AddOns;
using CalbeLorAdmin.Controls.Wizard;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.TaskManagement;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace CalbeLorAdmin.AddOnWizards.Tests
{
    /// <summary>
    /// The add-on wizard as the admin console shows it: choose a package (made by the generator), accept its signature
    /// or the lack of one, pick the add-on, accept its conflicts, install, read the summary. The install runs into the
    /// configuration database.
    /// </summary>
    public class AddOnWizardTests
    {
        /// <summary>
        /// The parameterless Generate and Remove both use this identifier, so cleanup finds the
        /// add-on that the simple-mode test installs.
        /// </summary>
        private const string AddOnGuid = "7a4c2e19-1b6d-4c8e-a3f5-2d9e8b1c0a47";

        /// <summary>
        /// Copies the two files that sit beside the test binaries into a fresh temporary folder and
        /// runs the generator on them there. The exit code is never checked, so a failed generation
        /// shows up later as a missing or unreadable package.
        /// </summary>
        private static string Generate()
        {
            // A new GUID in "N" form keeps repeated runs from sharing a folder, and these folders
            // are never deleted here.
            string dir = Path.Combine(Path.GetTempPath(), "AddOnWizards.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "OrderAddOn.xml", "Orders.lyt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            string package = Path.Combine(dir, "orders.sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            // The executable path becomes mono's first argument. Every path is quoted so that
            // spaces in the temporary path survive.
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"Wizard Order Add-On\" -version 2.0 -addon",
                exe, Path.Combine(dir, "OrderAddOn.xml"), package, AddOnGuid);
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            return package;
        }

        /// <summary>
        /// Deletes the fixed add-on through the database layer rather than through an installation
        /// task. It does nothing when no row matches, so it can run both before and after the test.
        /// </summary>
        private static void Remove()
        {
            var installed = DBLayer.AddOns.AddOnGetByGuid(AddOnGuid);
            if (installed.tblAddOn.Count > 0)
                DBLayer.AddOns.AddOnDelete(installed, new System.Collections.Generic.List<string> { "c2000000-0000-0000-0000-000000000001" }, null, null, null, 1);
        }

        /// <summary>A package made by the generator: an add-on of one feature (with a target) and one layout file.</summary>
        private static string Generate(Guid guid, string name, string version, Guid feature, string featureName, string layout)
        {
            string dir = Path.Combine(Path.GetTempPath(), "AddOnWizards.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The layout file's content is the feature name, so packages made for different
            // features carry different layout text.
            File.WriteAllText(Path.Combine(dir, layout), featureName);
            // The placeholders are the feature GUID, feature name, target GUID and layout file.
            // The target GUID is the feature GUID with its first character replaced by "b": a
            // feature "3f2a…" gets target "bf2a…". Two packages built for one feature therefore
            // share both the feature and the target, which the conflicts test relies on.
            File.WriteAllText(Path.Combine(dir, "c.xml"), string.Format(@"<Component><Features><Feature Name=""{1}"" Guid=""{0}"" GroupPath=""Tests"" /></Features>
<Targets><Target Name=""{1}"" Guid=""{2}"" Type=""DataForm"" Action=""Open"" Launcher=""Forms"" FeatureGuid=""{0}"" /></Targets>
<Files><File Path=""{3}"" Type=""LayoutFile"" /></Files></Component>", feature, featureName, "b" + feature.ToString().Substring(1), layout));
            string package = Path.Combine(dir, "p.sdbx");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalbeLorAdmin.GeneratorAPI.exe");
            // The version is passed unquoted, so it must contain no spaces, while the name is
            // quoted.
            string args = string.Format("\"{0}\" package \"{1}\" -outfile \"{2}\" -guid {3} -name \"{4}\" -version {5} -addon",
                exe, Path.Combine(dir, "c.xml"), package, guid, name, version);
            using (Process p = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
            return package;
        }

        /// <summary>
        /// Polls every 100 ms, at most 1200 times (about two minutes), and returns the last status
        /// read. A task still processing at the end is returned as Processing, so a caller's
        /// assertion fails.
        /// </summary>
        private static AsyncTaskStatus Wait(Guid task)
        {
            AsyncTaskStatus status = AsyncTasks.GetTaskStatus(task);
            for (int i = 0; i < 1200 && status.Status == AsyncTaskStatus.CheckStatus.Processing; i++)
            {
                Thread.Sleep(100);
                status = AsyncTasks.GetTaskStatus(task);
            }
            // The task is deleted whatever its outcome, so its status can be read only once.
            AsyncTasks.DeleteTask(task);
            return status;
        }

        /// <summary>Installs the package's add-on as the admin service does.</summary>
        private static void Install(string package)
        {
            byte[] addOn;
            // The package is opened only to find its first component and the first add-on file
            // listed for it. The handle is released before the whole file is read again below.
            using (PackageFile pf = PackageFile.Open(package))
            {
                string component = pf.GetComponents()[0];
                // First throws if the component lists no add-on file.
                addOn = PackageAddOn.GetAddOnByteArray(package, component, pf.GetAddOnFileList(component, UnpackBehaviour.None).Keys.First());
            }
            Guid task = Guid.NewGuid();
            // The call starts the work under the given task id, and the outcome is learned only by
            // polling that id.
            AddOnInstallation.Install(task, false, File.ReadAllBytes(package), addOn, null, 1);
            // A failed install fails the calling test before any wizard is shown.
            Assert.Equal(AsyncTaskStatus.CheckStatus.Success, Wait(task).Status);
        }

        /// <summary>
        /// Works through the GUIDs in argument order and skips those not installed. The status of
        /// each task is not asserted, so cleanup cannot hide the test's own failure.
        /// </summary>
        private static void Uninstall(params Guid[] guids)
        {
            foreach (Guid guid in guids)
            {
                var installed = DBLayer.AddOns.AddOnGetByGuid(guid.ToString());
                if (installed.tblAddOn.Count == 0)
                    continue;
                Guid task = Guid.NewGuid();
                // Only the first matching row's id is uninstalled.
                AddOnInstallation.Uninstall(task, installed.tblAddOn[0].AddOnID, null, 1);
                Wait(task);
            }
        }

        /// <summary>The advanced wizard's pages, in the order the console adds them.</summary>
        private static Wizard<AddOnWizardParametersStub> Wizard(out WizardPage[] pages)
        {
            var wizard = new Wizard<AddOnWizardParametersStub>();
            // The tests index this array as 0 package, 1 signature, 2 add-on selection, 3
            // conflicts, 4 installation and 5 finish.
            pages = new WizardPage[] { new AddOnWizardPackageSelect(), new AddOnWizardDigitalSignature(), new AddOnWizardAppExtSelect(),
                new AddOnWizardConflicts(), new AddOnWizardInstallation(), new AddOnWizardFinish() };
            foreach (WizardPage page in pages)
                wizard.AddPage(page);
            return wizard;
        }

        /// <summary>
        /// Shows the wizard and plays the user: each tick runs the next step, a step that answers false runs again on the
        /// next tick. The wizard closes after the last step.
        /// </summary>
        private static void Run(Wizard<AddOnWizardParametersStub> wizard, Control page, params Func<bool>[] steps)
        {
            // An exception thrown in a tick handler would surface in the dialog's message loop, so
            // it is kept here and rethrown once ShowDialog returns.
            Exception failure = null;
            int step = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    // A step that returns false is retried on the next tick without limit, so
                    // every step must eventually return true for the dialog to close.
                    if (steps[step]())
                        step++;
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // Jumping to the end makes the close branch below run on this same tick.
                    step = steps.Length;
                }
                if (step == steps.Length)
                {
                    // The timer stops before the form closes, so no later tick touches a closed
                    // form.
                    timer.Stop();
                    ((Form)page.TopLevelControl).Close();
                }
            };
            timer.Start();
            // ShowDialog blocks this thread, and its modal loop is what delivers the timer's
            // ticks.
            wizard.ShowDialog();
            if (failure != null)
                throw new Xunit.Sdk.XunitException(failure.ToString());
        }

        private static Control Find(Control page, string name)
        {
            // The search starts at the top-level form, so the page passed in only locates the
            // form. A name such as "btnNext" finds the wizard's shared button, and First throws
            // when no control has the name.
            return page.TopLevelControl.Controls.Find(name, true).First();
        }

        /// <summary>Clicks a wizard button later, from the message loop, so that a message box it opens can be answered.</summary>
        private static bool Click(Control page, string button)
        {
            // Because the click is only queued, the step returns true at once, and a later step
            // must wait for the click's effects.
            page.BeginInvoke((Action)((Button)Find(page, button)).PerformClick);
            return true;
        }

        /// <summary>Answers the message box on show (Mono's MessageBoxForm) with the button named; null while none shows.</summary>
        private static string Answer(string button)
        {
            // The box is matched by type name, as that type is not public.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return null;
            // The text is read by reflection from a private instance field specific to Mono's
            // implementation.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // Ampersand mnemonic markers are removed, so a button labelled "&Yes" matches "Yes".
            // First throws if no button has that text.
            box.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == button).PerformClick();
            // A non-null return lets a step like (x = Answer(…)) != null both wait for the box and
            // capture its text.
            return text;
        }

        /// <summary>Selects the package and accepts the signature page, as far as the add-on list.</summary>
        private static Func<bool>[] ChoosePackage(WizardPage[] pages, string package)
        {
            // The first two steps only queue their Next clicks, so the third step is what waits
            // for the wizard to reach the add-on selection page.
            return new Func<bool>[]
            {
                () => { ((AddOnWizardPackageSelect)pages[0]).AddOnPath = package; return Click(pages[0], "btnNext"); },
                () => { ((CheckBox)Find(pages[1], "cbAcceptSignature")).Checked = true; return Click(pages[1], "btnNext"); },
                () => pages[2].Visible
            };
        }

        [Fact]
        public void User_installs_an_unsigned_package_in_simple_mode()
        {
            // Removes leftovers from an earlier run, so the add-on starts out uninstalled.
            Remove();
            string package = Generate();
            var wizard = new Wizard<AddOnWizardParametersStub>();
            // Simple mode is set before the pages are added. The page list leaves out the add-on
            // selection and conflicts pages that the advanced wizard uses.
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
                    // This test runs its own two-state sequence instead of Run. It clicks directly
                    // with PerformClick, since no message box is expected.
                    switch (step)
                    {
                        case 0:
                            select.AddOnPath = package;
                            ((Button)find("btnNext")).PerformClick();
                            // The status label is read right after the package page's Next click,
                            // once the signature page has filled it.
                            status = find("lblSignatureStatus").Text;
                            // Next waits for the user's acceptance of the unsigned package.
                            Assert.False(find("btnNext").Enabled);
                            ((CheckBox)find("cbAcceptSignature")).Checked = true;
                            ((Button)find("btnNext")).PerformClick();
                            step = 1;
                            break;
                        case 1:
                            // State 1 waits on each tick until the finish page appears, with the
                            // installation page running in between.
                            if (!finish.Visible)
                                break;
                            summary = find("lblInfo").Text;
                            step = 2;
                            // The timer stops before Finish closes the dialog. On failure, the
                            // handler below closes the form itself instead.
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
                // Reading the version back from the database confirms that the install really
                // reached it.
                Assert.Equal("2.0", DBLayer.AddOns.AddOnGetByGuid(AddOnGuid).tblAddOn[0].AddOnVersion);
            }
            finally
            {
                Remove();
            }
        }

        [Fact]
        public void Upgrade_ANewerVersionIsOfferedAsUpgrade_TheSameVersionIsRefused()
        {
            // Fresh GUIDs make the add-on and its feature unique to this run.
            Guid guid = Guid.NewGuid(), feature = Guid.NewGuid();
            // Putting the GUID in the layout file name keeps it from clashing with files of other
            // installed add-ons.
            string layout = "U" + guid.ToString("N") + ".lyt";
            Install(Generate(guid, "Upgrade Add-On", "1.0", feature, "Upgrade test", layout));
            // The newer package keeps the same add-on GUID, feature and layout and changes only
            // the version.
            string newer = Generate(guid, "Upgrade Add-On", "1.1", feature, "Upgrade test", layout);
            try
            {
                WizardPage[] pages;
                var wizard = Wizard(out pages);
                string question = null, summary = null;
                // After Next on the add-on page, a question box must be answered Yes. The
                // conflicts step then waits until Next is enabled before clicking it, and the last
                // step waits for the finish page and reads its summary.
                Run(wizard, pages[0], ChoosePackage(pages, newer).Concat(new Func<bool>[]
                {
                    () => Click(pages[2], "btnNext"),
                    () => (question = Answer("Yes")) != null,
                    () => pages[3].Visible && Find(pages[3], "btnNext").Enabled && Click(pages[3], "btnNext"),
                    () => pages[5].Visible && (summary = Find(pages[5], "lblInfo").Text) != null
                }).ToArray());
                // The expected question is the resource format filled with "upgrade" and the new
                // version.
                Assert.Equal(string.Format(txtres.AddOnUpgradeQuestion, "upgrade", "1.1"), question);
                // The mode the wizard chose is read from its parameters after the dialog has
                // closed.
                Assert.Equal(WizardModeEnum.Upgrade, wizard.Parameters.WizardMode);
                Assert.Contains("Upgrade Add-On: installed successfully.", summary);
                Assert.Equal("1.1", DBLayer.AddOns.AddOnGetByGuid(guid.ToString()).tblAddOn[0].AddOnVersion);

                // The same version again: the add-on page says so and keeps the user there.
                wizard = Wizard(out pages);
                string refusal = null;
                // The 1.1 package is chosen again while 1.1 is already installed, and the box is
                // answered with OK.
                Run(wizard, pages[0], ChoosePackage(pages, newer).Concat(new Func<bool>[]
                {
                    () => Click(pages[2], "btnNext"),
                    () => (refusal = Answer("OK")) != null,
                    () => pages[2].Visible
                }).ToArray());
                Assert.Equal(txtres.AddOnWizardUpgradeFailed, refusal);
                Assert.False(pages[3].Visible);
            }
            finally
            {
                Uninstall(guid);
            }
        }

        [Fact]
        public void Conflicts_AFeatureOfAnotherAddOnIsListed_AndNextWaitsForTheOverride()
        {
            // Both packages share one feature GUID, and through Generate's derived target GUID
            // they also share a target, but they differ in add-on GUID and in names.
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), feature = Guid.NewGuid();
            Install(Generate(first, "Stock Add-On", "1.0", feature, "Stock", "S" + first.ToString("N") + ".lyt"));
            string package = Generate(second, "Inventory Add-On", "1.0", feature, "Inventory", "I" + second.ToString("N") + ".lyt");
            try
            {
                WizardPage[] pages;
                var wizard = Wizard(out pages);
                string[] conflicts = null;
                bool nextBeforeOverride = true;
                string summary = null;
                Run(wizard, pages[0], ChoosePackage(pages, package).Concat(new Func<bool>[]
                {
                    () => Click(pages[2], "btnNext"),
                    () => pages[3].Visible,
                    () =>
                    {
                        // The conflicts list sits inside a panel. Controls walks the nested
                        // children, and Single fails unless exactly one ListView is there.
                        var list = pages[3].Controls.Find("pnlConflicts", true)[0];
                        var items = Controls(list).OfType<ListView>().Single().Items;
                        // Each row becomes its sub-item texts joined by "|", giving the shapes
                        // asserted below.
                        conflicts = items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray();
                        // Next is recorded before the override, which the test later asserts is
                        // disabled.
                        nextBeforeOverride = Find(pages[3], "btnNext").Enabled;
                        // The user ticks "Override All Conflicts".
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(pages[3], "cbAllowConflicts"), new object[] { EventArgs.Empty });
                        // Requiring Next to be enabled makes this step retry until the page reacts
                        // to the override.
                        return Find(pages[3], "btnNext").Enabled && Click(pages[3], "btnNext");
                    },
                    () => pages[5].Visible && (summary = Find(pages[5], "lblInfo").Text) != null
                }).ToArray());
                // The feature and its target stand under other names in the installed add-on.
                Assert.Equal(new[] { "Feature defined|Inventory|Stock Add-On", "Target defined|Inventory|Stock Add-On" }, conflicts);
                Assert.False(nextBeforeOverride);
                Assert.Contains("Inventory Add-On: installed successfully.", summary);
            }
            finally
            {
                // The add-on installed second is removed first.
                Uninstall(second, first);
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Yields every descendant depth first, each parent before its children. A panel
            // holding a group that holds a list yields the group, then the list.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [Fact]
        public void SignedPackage_ShowsItsSignature_AsFarAsMonoCanReadIt()
        {
            Guid guid = Guid.NewGuid();
            string package = Generate(guid, "Signed Add-On", "1.0", Guid.NewGuid(), "Signed test", "G" + guid.ToString("N") + ".lyt");
            // The parts a package signature adds (origin and XML signature), as the generator's sign command writes them
            // where the platform can sign: Mono can't, nor verify one.
            using (Package p = Package.Open(package, FileMode.Open, FileAccess.ReadWrite))
            {
                // Both relationship types share this prefix and end in "origin" or "signature".
                const string relationships = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/";
                PackagePart origin = p.CreatePart(new Uri("/package/services/digital-signature/origin.psdor", UriKind.Relative), "application/vnd.openxmlformats-package.digital-signature-origin");
                // The package itself points to the origin part, and the origin in turn points to
                // the signature part below.
                p.CreateRelationship(origin.Uri, TargetMode.Internal, relationships + "origin");
                PackagePart signature = p.CreatePart(new Uri("/package/services/digital-signature/xml-signature/s.psdsxs", UriKind.Relative), "application/vnd.openxmlformats-package.digital-signature-xmlsignature+xml");
                using (var w = new StreamWriter(signature.GetStream()))
                    w.Write("<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\" />");
                origin.CreateRelationship(signature.Uri, TargetMode.Internal, relationships + "signature");
            }
            WizardPage[] pages;
            var wizard = Wizard(out pages);
            string status = null, certificate = null, accept = null;
            bool next = true, acceptEnabled = false;
            // Only two steps run, so the wizard closes on the signature page, nothing is installed
            // and no cleanup is needed. The second step runs one tick after the queued Next click
            // and does not check visibility.
            Run(wizard, pages[0],
                () => { ((AddOnWizardPackageSelect)pages[0]).AddOnPath = package; return Click(pages[0], "btnNext"); },
                () =>
                {
                    status = Find(pages[1], "lblSignatureStatus").Text;
                    // If the certificate box is hidden, this is null and the StartsWith assertion
                    // fails.
                    certificate = Find(pages[1], "txtCertificateInfo").Visible ? Find(pages[1], "txtCertificateInfo").Text : null;
                    accept = Find(pages[1], "cbAcceptSignature").Text;
                    acceptEnabled = Find(pages[1], "cbAcceptSignature").Enabled;
                    next = Find(pages[1], "btnNext").Enabled;
                    return true;
                });
            Assert.Equal(txtres.AddOnPackageSigned, status);
            Assert.StartsWith(txtres.AddOnPackageSignatureAnomalyWarning, certificate);
            Assert.Contains("The signature can't be verified on this system", certificate);
            Assert.Equal(txtres.AddOnPackageSignatureTrustCA, accept);
            // Next waits for the user's trust, which the page lets the user give.
            Assert.True(acceptEnabled);
            Assert.False(next);
        }
    }
}
