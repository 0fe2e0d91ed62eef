using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LansaNix.Tests
{
    /// <summary>
    /// The Registration utility as its user meets it: QuoteWerks running from an install folder (a program named
    /// QuoteWerks started from a scratch folder), the form loaded and its buttons clicked, the message boxes answered.
    /// </summary>
    public sealed class RegistrationTests : IDisposable
    {
        private readonly List<string> messages = new List<string>();
        private readonly string installPath = Path.Combine(Path.GetTempPath(), "qw-" + Guid.NewGuid().ToString("N"));
        private readonly frmRegistration form;

        public RegistrationTests()
        {
            Directory.CreateDirectory(installPath);
            hit.Shared.Response.UserMessaging.Answer = (message, style) => { messages.Add(message); return MsgBoxResult.Ok; };
            form = new frmRegistration();
        }

        public void Dispose()
        {
            hit.Shared.Response.UserMessaging.Answer = null;
            form.Dispose();
            Directory.Delete(installPath, true);
            foreach (string name in new[] { "menuopts.add", "menuopts.add.old", "menuopts.add.new", "reginfo.lic" }) File.Delete(InstallFile(name));   // without MONO_IOMAP they lie beside the folder
        }

        // Opens the utility while QuoteWerks runs; QuoteWerks is stopped again at once, as the utility has read
        // its install folder by then (other test runs look for QuoteWerks too).
        private void LoadWithQuoteWerks()
        {
            string exe = Path.Combine(installPath, "QuoteWerks");
            File.Copy("/bin/sleep", exe);
            using (var quoteWerks = Process.Start(new ProcessStartInfo(exe, "60") { UseShellExecute = false }))
            {
                try
                {
                    while (!Process.GetProcessesByName("QuoteWerks").Any(p => p.Id == quoteWerks.Id)) Thread.Sleep(10);
                    Click("frmRegistration_Load");
                }
                finally { quoteWerks.Kill(); quoteWerks.WaitForExit(); }
            }
        }

        private void Click(string handler)
        {
            typeof(frmRegistration).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // The install's file as the utility names it (install folder + "\menuopts.add").
        private string InstallFile(string name)
        {
            return installPath + "\\" + name;
        }

        [Fact]
        public void Create_Menu_puts_the_TalsaTo_entries_on_the_QuoteWerks_tools_menu_once()
        {
            File.WriteAllLines(InstallFile("menuopts.add"), new[] { "[Menu]", "Price List=c:\\prices.exe", "Create Document in Sage=c:\\old\\TalsaTo.exe &DH_DocNo", "-=", "" });
            File.WriteAllLines(InstallFile("menuopts.add.new"), new[] { "Stale=c:\\stale.exe" });   // left over from a run that failed
            LoadWithQuoteWerks();
            Assert.True(form.btnCreateMenu.Enabled);
            Assert.Equal("TalsaTo Registration utility v1.0.0", form.Text);

            Click("btnCreateMenu_Click");
            Click("btnCreateMenu_Click");

            string[] menu = File.ReadAllLines(InstallFile("menuopts.add"));
            Assert.Equal(new[] { "[Menu]", "Price List=c:\\prices.exe", "-=" }, menu.Take(3));
            Assert.Equal(6, menu.Count(l => l.StartsWith("Create ") || l.StartsWith("TalsaTo ")));
            Assert.Contains(menu, l => l.StartsWith("Create Document in Sage=") && l.EndsWith("\\TalsaTo.exe &DH_DocNo") && !l.Contains("old"));
            Assert.Equal("Price List=c:\\prices.exe", File.ReadAllLines(InstallFile("menuopts.add.old"))[1]);
            Assert.StartsWith("TalsaTo menu options successfully added!", messages.Last());
        }

        [Fact]
        public void Reset_replaces_the_licence_database_with_the_blank_one_shipped_with_the_program()
        {
            File.WriteAllText(InstallFile("reginfo.lic"), "registered");
            string blank = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reginfo.lic");
            LoadWithQuoteWerks();

            Click("btnReset_Click");   // no blank database beside the program: the old one is gone, nothing said
            Assert.False(File.Exists(InstallFile("reginfo.lic")));
            Assert.Empty(messages);

            File.WriteAllText(blank, "blank");
            try
            {
                Click("btnReset_Click");
                Assert.Equal("blank", File.ReadAllText(InstallFile("reginfo.lic")));
                Assert.StartsWith("TalsaTo license details successfully reset!", messages.Single());
            }
            finally { File.Delete(blank); }
        }

        // The licence server refuses: Get License Info reports the failure, and the check behind it refuses.
        [Fact]
        public void Get_License_Info_is_refused_by_the_licence_server()
        {
            LoadWithQuoteWerks();
            Click("btnUpdateLic_Click");
            Assert.StartsWith("TalsaTo failed to register correctly.", messages.Single());

            string product = "CYRALIA", key = "", user = "", path = installPath;
            bool thin = false;
            int seats = 0;
            Assert.True(new hit.Shared.Registration.Control(ref product, ref thin, ref key, ref user, ref seats, ref path).getLicenseInfo() >= 10);
        }

        [Fact]
        public void Without_QuoteWerks_running_nothing_can_be_done()
        {
            Click("frmRegistration_Load");
            Assert.False(form.btnCreateMenu.Enabled || form.btnReset.Enabled || form.btnUpdateLic.Enabled);
            Assert.Equal("", form.txtSeed.Text);
            Assert.Empty(messages);
        }
    }
}
