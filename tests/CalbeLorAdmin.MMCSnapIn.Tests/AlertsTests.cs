/*
 * Drives the Alerts node through real property sheets backed by the fixture's configuration
 * database. The first test seeds a role by SQL and opens the node's list view. It adds an alert
 * with the "dbc" action, fills its pages, and adds a role and an e-mail receiver through their
 * modal dialogs. It then reads the saved alert back through the admin service and the list row,
 * sees an empty name refused, and deletes the alert, checking by SQL that no configuration row is
 * left. The second test saves the node's own polling intervals and mail server, then reads them
 * back through the service and through a fresh sheet.
 */
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.Kernel;
using Microsoft.ManagementConsole;
using MMCHost;
using Xunit;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>The Alerts node: its list of alerts with their property sheets, and its own sheet (monitor, publisher).</summary>
    public class AlertsTests : IClassFixture<SnapInFixture>
    {
        private readonly SnapInFixture site;

        public AlertsTests(SnapInFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void An_alert_is_created_given_receivers_and_an_interval_refused_without_a_name_and_deleted()
        {
            // The role has to exist before the sheet opens, because the add-role dialog later
            // picks it by its name.
            Modal.Sql(site, "INSERT INTO tblRole (RoleName) VALUES ('Operators')");
            AlertsMMCListView alerts = Modal.Open<AlertsMMCListView>(site.Root.Children.OfType<AlertsNode>().Single());
            // The action tagged "dbc" adds the row named "Database backup completed". Selecting
            // that row makes GetPropertyPages return its three pages.
            alerts.DoAction(Modal.Action(alerts.ActionsPaneItems, "dbc"));
            ResultNode row = alerts.ResultNodes.Single(r => r.DisplayName == "Database backup completed");
            alerts.Select(row);
            PropertyPageCollection pages = alerts.GetPropertyPages();
            Assert.Equal(new[] { "General", "Receivers", "Database Backup" }, pages.Select(p => p.Title));
            // The pages are hosted in a shown sheet and events are pumped once, so their controls
            // exist and are loaded before any field is set.
            using (PropertySheetDialog sheet = new PropertySheetDialog("Alert", pages))
            {
                sheet.Show();
                Application.DoEvents();
                Modal.Find<TextBox>(pages[0].Control, "txtAlertName").Text = "Nightly backup";
                Modal.Find<CheckBox>(pages[0].Control, "cbAlertEnabled").Checked = true;
                // Index 7 is the interval that the assertion below expects to be stored as 86400
                // seconds.
                Modal.Find<ComboBox>(pages[0].Control, "cmbInterval").SelectedIndex = 7;
                // Selecting the Receivers tab brings that page up before its add buttons are
                // clicked.
                sheet.Controls.OfType<TabControl>().Single().SelectedIndex = 1;
                // Modal.With clicks the button, waits for the dialog of this type, and then checks
                // the role and confirms from inside the dialog's own message loop.
                Modal.With<AddNewNotification>(() => Modal.Find<Button>(pages[1].Control, "btnAddRole").PerformClick(), form =>
                {
                    form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Operators").Checked = true;
                    form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Modal.With<AddNewEmailForm>(() => Modal.Find<Button>(pages[1].Control, "btnAddEMail").PerformClick(), form =>
                {
                    form.Controls.OfType<TextBox>().Single().Text = "ops@example.org";
                    form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                // OK is expected to validate and save every page.
                Assert.True(sheet.Sheet.OK());
                sheet.Close();
            }
            AlertForEdit alert;
            // The row's Tag holds the alert ID, and the service call is expected to return false
            // on a successful read.
            Assert.False(SrvcAcc.AlertGetForEditByID(null, (int)row.Tag, out alert));
            AlertForEdit.tblAlertConfigurationRow saved = alert.tblAlertConfiguration.Single();
            // The three values are compared as one array so that a mismatch shows all of them at
            // once: 1 is the enabled box, and 86400 comes from interval index 7.
            Assert.Equal(new object[] { "Nightly backup", 1, 86400 }, new object[] { saved.AlertConfigurationName, saved.AlertConfigurationIsEnabled, saved.AlertConfigurationPollingTimeInSec });
            Assert.Equal("ops@example.org", alert.tblAlertConfigurationEmail.Single().AlertConfigurationEmail);
            Assert.Equal("Operators", alert.tblRole.FindByRoleID(alert.refAlertConfigurationRole.Single().RoleID).RoleName);
            // The list row is updated in place, and its first sub-item reads "Yes" for an enabled
            // alert.
            Assert.Equal(new[] { "Nightly backup", "Yes" }, new[] { row.DisplayName, row.SubItemDisplayNames[0] });

            // The pages are fetched again for the row that is still selected, so the new sheet
            // starts from the saved values.
            pages = alerts.GetPropertyPages();
            using (PropertySheetDialog sheet = new PropertySheetDialog("Alert", pages))
            {
                sheet.Show();
                Application.DoEvents();
                Modal.Find<TextBox>(pages[0].Control, "txtAlertName").Text = string.Empty;
                Modal.Find<CheckBox>(pages[0].Control, "cbAlertEnabled").Checked = false;
                // OK must fail on an empty name. The validation box it opens is closed by
                // Modal.With, and that box's text is returned for the check.
                Assert.Contains("The alert name cannot be empty.", Modal.With<Form>(() => Assert.False(sheet.Sheet.OK()), f => { }));
                sheet.Close();
            }

            // The delete asks for confirmation, which is answered by the button whose text is
            // "Yes".
            Modal.With<Form>(() => alerts.DoSelectionAction(Modal.Action(alerts.SelectionData.ActionsPaneItems, "DeleteAlert")), f => { }, "Yes");
            Assert.Empty(alerts.ResultNodes);
            // Npgsql returns COUNT(*) as a long, hence the 0L.
            Assert.Equal(0L, Modal.Sql(site, "SELECT COUNT(*) FROM tblAlertConfiguration"));
            alerts.Close();
        }

        [Fact]
        public void The_monitor_intervals_and_the_publishing_mail_server_are_saved_and_read_back()
        {
            AlertsNode node = site.Root.Children.OfType<AlertsNode>().Single();
            // Page 0 of the node's own sheet holds the two polling intervals, and page 1 holds the
            // publishing mail server.
            PropertyPageCollection pages = node.GetPropertyPages();
            using (PropertySheetDialog sheet = new PropertySheetDialog("Alerts", pages))
            {
                sheet.Show();
                Application.DoEvents();
                Modal.Find<NumericUpDown>(pages[0].Control, "numAlertPoolingInterval").Value = 15;
                Modal.Find<NumericUpDown>(pages[0].Control, "numConfigurationPooling").Value = 60;
                Modal.Find<TextBox>(pages[1].Control, "txtMailServer").Text = "mail.example.org";
                Assert.True(sheet.Sheet.OK());
                sheet.Close();
            }
            EmailServerConfiguration mail;
            // The mail server is read through the service rather than the sheet, which shows that
            // the value was stored.
            Assert.False(SrvcAcc.GetEmailNotificationConfig(null, out mail));
            Assert.Equal("mail.example.org", mail._EmailServerConfiguration[0].ServerName);

            // A new sheet reloads its pages, so matching values show that the intervals were saved
            // and were not just left in the old controls.
            pages = node.GetPropertyPages();
            using (PropertySheetDialog sheet = new PropertySheetDialog("Alerts", pages))
            {
                sheet.Show();
                Application.DoEvents();
                Assert.Equal(15, Modal.Find<NumericUpDown>(pages[0].Control, "numAlertPoolingInterval").Value);
                Assert.Equal(60, Modal.Find<NumericUpDown>(pages[0].Control, "numConfigurationPooling").Value);
                sheet.Close();
            }
        }
    }
}
