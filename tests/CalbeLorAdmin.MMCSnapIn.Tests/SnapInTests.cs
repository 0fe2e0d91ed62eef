/*
 * Runs the admin snap-in's root node, server property page and licence view through MMCHost, and
 * checks the results in the configuration database. Every test shares one SnapInFixture, which
 * holds the server, the database name, the root node and the snap-in. Tests that change shared
 * settings or the configured database put them back in a finally block, so later tests start from
 * the same state. Dialogs.Run collects the messages shown while an action runs, and the tests
 * assert on those messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Licensing.Common;
using Microsoft.ManagementConsole;
using MMCHost;
using Xunit;
using Action = Microsoft.ManagementConsole.Action;
using View = Microsoft.ManagementConsole.View;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// The admin snap-in's root, server and licence nodes, run as the console stand-in runs them (MMCHost).
    /// </summary>
    public partial class SnapInTests : IClassFixture<SnapInFixture>
    {
        private readonly SnapInFixture site;

        public SnapInTests(SnapInFixture site)
        {
            this.site = site;
        }

        private Action RootAction(string tag)
        {
            // Last is used, so if several pane items share a tag, the last one is taken. The tag
            // stays the same while the display name switches between Enable and Disable.
            return site.Root.ActionsPaneItems.OfType<Action>().Last(a => (a.Tag as string) == tag);
        }

        private static string Parameter(string name)
        {
            ParametersList parameters;
            Assert.False(SrvcAcc.ParametersGetList(null, out parameters));
            ParametersList.tblParametersRow row = parameters.tblParameters.FindByParameterName(name);
            // Returns null for a parameter that has never been stored, instead of throwing.
            return row == null ? null : row.ParameterValue;
        }

        [Fact]
        public void Console_loads_the_snap_in_and_the_root_shows_its_standard_nodes()
        {
            Assert.True(App.Authenticated);
            Assert.Equal("CalbeLor Administration (On premise)", site.Root.DisplayName);
            Assert.Equal(new[] { "Licence", "Users", "Roles", "Features", "Companies", "Add-Ons", "Alerts", "Logging", "API", "Office 365 Integration", "Settings" },
                site.Root.Children.Select(n => n.DisplayName));
            // The root view's body text names the configured database in double quotes.
            Assert.Contains("\"" + site.Database + "\"", site.RootView.BodyText);
        }

        [Fact]
        public void Root_actions_switch_restricted_mode_and_enforce_login_and_carry_settings_through_a_file()
        {
            // The Enable action toggles the mode: the first run turns restricted mode on and
            // renames the action, and the second run turns it off.
            site.Root.DoAction(RootAction("Enable"));
            Assert.True(site.SnapIn.RestrictedMode);
            Assert.Equal("True", Parameter(SrvcAcc.RESTRICTED_MODE_PARAMETER));
            Assert.Equal("Disable Restricted Mode", RootAction("Enable").DisplayName);
            site.Root.DoAction(RootAction("Enable"));
            Assert.False(site.SnapIn.RestrictedMode);
            Assert.Equal("False", Parameter(SrvcAcc.RESTRICTED_MODE_PARAMETER));

            site.Root.DoAction(RootAction("Enable Enforce Login"));
            Assert.True(site.SnapIn.EnforceLoginEnabled);
            site.Root.DoAction(RootAction("Disable Enforce Login"));
            Assert.False(site.SnapIn.EnforceLoginEnabled);
            Assert.Equal("False", Parameter(SAASnapIn.ENFORCE_LOGIN_PARAMETER));

            string file = Path.Combine(Path.GetTempPath(), SnapInFixture.NewName("settings") + ".xml");
            try
            {
                // Two settings are exported, restricted mode and enforce login, and both are False
                // at this point.
                Assert.Contains(Dialogs.Run(() => Assert.True(site.SnapIn.ExportSettings(file))), m => m.StartsWith("2 settings exported"));
                // Replacing every False with True in the file turns both settings on when the file
                // is imported.
                File.WriteAllText(file, File.ReadAllText(file).Replace("False", "True"));
                Assert.Contains(Dialogs.Run(() => Assert.True(site.SnapIn.ImportSettings(file))), m => m.StartsWith("2 settings imported"));
                Assert.True(site.SnapIn.RestrictedMode);
                Assert.True(site.SnapIn.EnforceLoginEnabled);
                Assert.Equal("Disable Enforce Login", RootAction("Disable Enforce Login").DisplayName);

                // A file that holds no settings changes nothing.
                File.WriteAllText(file, "not settings");
                // Import returns false for a file that holds no settings, and restricted mode
                // stays as the earlier import left it.
                Assert.Contains(Dialogs.Run(() => Assert.False(site.SnapIn.ImportSettings(file))), m => m.Contains("holds no administration settings"));
                Assert.True(site.SnapIn.RestrictedMode);
            }
            finally
            {
                File.Delete(file);
                // Restricted mode is toggled off only if it is still on, because the Enable action
                // switches it rather than setting it.
                if (site.SnapIn.RestrictedMode)
                    site.Root.DoAction(RootAction("Enable"));
                site.SnapIn.SaveEnforceLoginStatus(false);
            }
        }

        [Fact]
        public void Server_page_creates_and_updates_a_configuration_database_and_saves_it_but_refuses_an_empty_name()
        {
            string database = SnapInFixture.NewName("mmc_server");
            PropertyPageCollection pages = site.Root.GetPropertyPages();
            ServerPropertyPage page = Assert.IsType<ServerPropertyPage>(Assert.Single(pages));
            using (PropertySheetDialog sheet = new PropertySheetDialog("Properties", pages))
            {
                try
                {
                    sheet.Show();
                    Application.DoEvents();
                    Control form = page.Control;
                    // The database name is the last combo box in the server-and-database selector
                    // inside the grpServer group.
                    ComboBox databaseName = form.Controls.Find("grpServer", true).Single().Controls.OfType<SelectSrvAndDBControl>().Single()
                        .Controls.OfType<ComboBox>().Last();
                    Assert.Equal(site.Database, databaseName.Text);

                    databaseName.Text = database;
                    // Typing a new name marks the page dirty before anything is saved.
                    Assert.True(page.Dirty);
                    Assert.Contains("Database creation successfully completed.", Dialogs.Run(() => ((Button)form.Controls.Find("btnCreate", true)[0]).PerformClick()));
                    Assert.Contains(Dialogs.Run(() => ((Button)form.Controls.Find("btnUpdate", true)[0]).PerformClick()),
                        m => m.EndsWith("Database updated to version: 17.0.5.0"));

                    databaseName.Text = string.Empty;
                    // An empty name makes OK return false with a message, and nothing is saved.
                    Assert.Contains("Please enter the database name.", Dialogs.Run(() => Assert.False(sheet.Sheet.OK())));

                    databaseName.Text = database;
                    Assert.True(sheet.Sheet.OK());
                    string server, saved;
                    // The saved server and database name are read back from the stored
                    // configuration parameters.
                    SrvcAcc.ConfigDBParametersGet(null, out server, out saved);
                    Assert.Equal(database, saved);
                    Assert.Contains("\"" + database + "\"", site.RootView.BodyText);
                }
                finally
                {
                    sheet.Close();
                    // Whatever happened, the fixture's own database is configured again and the
                    // nodes refreshed before the new database is dropped.
                    SrvcAcc.ConfigDBParametersSave(null, site.Server, site.Database);
                    site.Root.nodeRefreshReq(this, new RefreshNodesEventArgs());
                    site.DropDatabase(database);
                }
            }
        }

        [Fact]
        public void Licence_view_shows_no_valid_licence_and_asking_again_is_refused()
        {
            RegisteringNode licence = site.Root.Children.OfType<RegisteringNode>().Single();
            FormView view = (FormView)View.Open(licence, licence.ViewDescriptions[0]);
            using (Form console = new Form())
            {
                console.Controls.Add(view.Control);
                console.Show();
                // The view is shown inside a host form so that its control has a parent window.
                Dialogs.Run(view.Show);
                RegisteringControl control = (RegisteringControl)view.Control;
                Assert.Equal("No valid licence", control.lblLicenceInfo.Text);

                LinkLabel download = (LinkLabel)control.Controls.Find("linkReplaceEntitlement", true).Single();
                // A LinkLabel has no public way to click one of its links, so the protected
                // OnLinkClicked is called through reflection with the first link.
                MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                List<string> shown = Dialogs.Run(() => click.Invoke(download, new object[] { new LinkLabelLinkClickedEventArgs(download.Links[0]) }));
                Assert.Contains(LicensingService.Refusal, shown);
                // After the refusal, the label still reports no valid licence.
                Assert.Equal("No valid licence", control.lblLicenceInfo.Text);
                view.Close();
            }
        }

        [Fact]
        public void A_database_not_made_from_the_schema_is_no_configuration_database_and_is_not_created_over()
        {
            string other = SnapInFixture.NewName("mmc_plain");
            using (Npgsql.NpgsqlConnection connection = new Npgsql.NpgsqlConnection(site.Connection("postgres")))
            {
                connection.Open();
                // The plain database is created through the postgres maintenance database, so it
                // has none of the configuration schema.
                new Npgsql.NpgsqlCommand("CREATE DATABASE \"" + other + "\"", connection).ExecuteNonQuery();
            }
            try
            {
                string reason;
                // The connection itself succeeds, so the call returns true, but the reason says
                // the database is not a configuration database.
                Assert.True(SrvcAcc.ConfigDBTestConnection(null, site.Server, other, out reason));
                Assert.Contains("is not a configuration database", reason);

                // Creation is refused because the name is already taken, and the existing database
                // is not overwritten.
                AsyncTaskStatus status = site.CreateDatabase(other);
                Assert.Equal(AsyncTaskStatus.CheckStatus.Error, status.Status);
                Assert.Contains("already exists", status.Result);
            }
            finally
            {
                site.DropDatabase(other);
            }
        }
    }
}
