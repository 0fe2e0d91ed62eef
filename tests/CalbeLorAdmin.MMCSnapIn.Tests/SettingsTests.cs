/*
 * Opens each settings node's control or edit dialog, fills it in, and reads the stored values back
 * through SrvcAcc, SAAAPI or Parameters. Node finds a node by display name, either on the root or
 * under Settings. Edit shows that node's control, clicks its edit button and returns the messages
 * the dialog showed. The mail test runs a one-shot SMTP listener on loopback, so a test message
 * can be checked without a real mail server. The payments test builds a company dataset by hand
 * and hosts one property page in a PropertySheetDialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Logging;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Payments;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;
using CalbeLorAdmin.Kernel;
using Microsoft.ManagementConsole;
using MMCHost;
using Xunit;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>The settings nodes and their edit dialogs: e-mail, logging, API, Office 365, addresses, authorisation, payments.</summary>
    public class SettingsTests : IClassFixture<SnapInFixture>
    {
        private readonly SnapInFixture site;

        public SettingsTests(SnapInFixture site)
        {
            this.site = site;
        }

        private ScopeNode Node(string name)
        {
            // Settings is itself one of the root's children, so a request for its own name returns
            // it straight away.
            ScopeNode settings = site.Root.Children.Single(n => n.DisplayName == "Settings");
            // Other names are searched among the root's children and Settings' children together;
            // Single throws if a name is missing or appears at both levels.
            return name == settings.DisplayName ? settings : site.Root.Children.Concat(settings.Children).Single(n => n.DisplayName == name);
        }

        /// <summary>Opens the view's edit dialog; the dialog is handed to <paramref name="use"/>.</summary>
        private System.Collections.Generic.List<string> Edit<T>(string node, Action<T> use, string answer = null) where T : Form
        {
            // Shown returns the control the node displays, and the edit button sits on that
            // control.
            Control view = Modal.Shown<Control>(Node(node));
            // The answer is passed on to Modal.With. The API test sets it to Yes for the question
            // asked when the API is disabled.
            return Modal.With(() => Modal.Find<Button>(view, "editButton").PerformClick(), use, answer);
        }

        /// <summary>An SMTP server on loopback that takes one message and hands back what it was sent.</summary>
        private static Task<string> SmtpSink(out int port)
        {
            // Port 0 lets the operating system pick a free port, which is read back into port
            // before the caller configures the mail form.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                // Only one connection is ever accepted. The listener stops once that client sends
                // QUIT or closes.
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    StringBuilder message = new StringBuilder();
                    writer.WriteLine("220 sink");
                    // Every command other than DATA gets a plain 250 reply, which is enough for a
                    // client to go on to the next command.
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        if (!line.StartsWith("DATA"))
                        {
                            writer.WriteLine("250 ok");
                            continue;
                        }
                        writer.WriteLine("354 go on");
                        // Message lines are collected up to the lone dot that ends DATA; the dot
                        // is not stored.
                        for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                            message.AppendLine(line);
                        writer.WriteLine("250 ok");
                    }
                    // The result holds the message headers and body only, so the test can look for
                    // Subject and To lines in it.
                    writer.WriteLine("221 bye");
                    listener.Stop();
                    return message.ToString();
                }
            });
        }

        [Fact]
        public void The_mail_server_settings_are_saved_and_a_test_mail_reaches_the_server()
        {
            int port;
            // The sink is started before the form opens, so the port is known when the port field
            // is filled in.
            Task<string> sink = SmtpSink(out port);
            Assert.Contains("A test E-Mail has been sent to the specified address.", Edit<ConfigureEmailServerSettingsForm>("Settings", form =>
            {
                Modal.Find<TextBox>(form, "txtMailServer").Text = "127.0.0.1";
                Modal.Find<NumericUpDown>(form, "numDefaultPort").Value = port;
                Modal.Find<TextBox>(form, "txtFromAddress").Text = "admin@example.org";
                Modal.Find<TextBox>(form, "txtSendTestMailTo").Text = "ops@example.org";
                Modal.Find<Button>(form, "btnSendTestEmail").PerformClick();
                // The form's OK button is found by its text, because the test does not look it up
                // by name.
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }));
            // Waits at most 10000 ms for the sink to finish, so a mail that never arrives fails
            // the test instead of hanging it.
            Assert.True(sink.Wait(10000));
            Assert.Contains("Subject: SAA Messaging Test Email", sink.Result);
            Assert.Contains("To: ops@example.org", sink.Result);
            EmailServerConfiguration saved;
            Assert.False(SrvcAcc.GetEmailNotificationConfig(null, out saved));
            Assert.Equal(new object[] { "127.0.0.1", port, "admin@example.org" }, new object[] { saved._EmailServerConfiguration[0].ServerName,
                saved._EmailServerConfiguration[0].Port, saved._EmailServerConfiguration[0].FromAddress });
        }

        [Fact]
        public void The_logging_level_is_changed_and_read_back()
        {
            ComboBox levels = Modal.Find<ComboBox>(Modal.Shown<LoggingControl>(Node("Logging")), "loggingLevelComboBox");
            // The default level is INFO before the change.
            Assert.Equal("INFO", levels.SelectedItem.ToString());
            // Setting the combo box alone saves the level: the next lines read it back with no OK
            // or Apply.
            levels.SelectedItem = levels.Items.Cast<object>().Single(l => l.ToString() == "WARN");
            Logging logging;
            Assert.False(SrvcAcc.GetLogging(null, out logging));
            Assert.Equal(60000, logging.tblLogging.Single().LoggingLevel); // log4net's Warn
            // Showing the node again loads WARN from storage, not from the combo box changed
            // above.
            Assert.Equal("WARN", Modal.Find<ComboBox>(Modal.Shown<LoggingControl>(Node("Logging")), "loggingLevelComboBox").SelectedItem.ToString());
        }

        [Fact]
        public void The_site_API_is_enabled_and_disabled()
        {
            Edit<ConfigureAPIServiceSettingsForm>("API", form =>
            {
                Modal.Find<CheckBox>(form, "cbAPIEnabled").Checked = true;
                Modal.Find<TextBox>(form, "txtSiteName").Text = "Head office";
                Modal.Find<TextBox>(form, "txtSiteUrl").Text = "https://site.example.org/api";
                Modal.Find<Button>(form, "btnOK").PerformClick();
            });
            SAASiteAPISettings settings;
            Assert.False(SrvcAcc.GetSiteAPISettings(null, out settings));
            Assert.Equal(new object[] { APIStatusEnum.Enabled, "Head office" }, new object[] { settings.SiteStatus, settings.SiteName });
            // A non-empty SiteID after enabling shows the site was given an identifier.
            Assert.False(string.IsNullOrEmpty(settings.SiteID));

            // Clearing the checkbox triggers a question, answered Yes, after which the status goes
            // back to NotConfigured.
            Edit<ConfigureAPIServiceSettingsForm>("API", form =>
            {
                Modal.Find<CheckBox>(form, "cbAPIEnabled").Checked = false;
                Modal.Find<Button>(form, "btnOK").PerformClick();
            }, "Yes");
            Assert.False(SrvcAcc.GetSiteAPISettings(null, out settings));
            Assert.Equal(APIStatusEnum.NotConfigured, settings.SiteStatus);
        }

        [Fact]
        public void An_Office_365_integration_is_added_and_edited()
        {
            Office365IntegrationMMCListView list = Modal.Open<Office365IntegrationMMCListView>(Node("Office 365 Integration"));
            Modal.With<Office365IntegrationAddEditForm>(() => list.DoAction(Modal.Action(list.ActionsPaneItems, "AddOffice365Integration")), form =>
            {
                // The text boxes are taken in the order of the form's Controls collection: the
                // first holds the SharePoint address, the second the application ID.
                TextBox[] fields = form.Controls.OfType<TextBox>().ToArray();
                fields[0].Text = "https://contoso.sharepoint.com/sites/erp";
                fields[1].Text = "app-1";
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // Once an integration exists, the Add action is gone from the list's actions pane.
            Assert.DoesNotContain(list.ActionsPaneItems.OfType<Microsoft.ManagementConsole.Action>(), a => (a.Tag as string) == "AddOffice365Integration");
            list.Select(list.ResultNodes.Single());
            Modal.With<Office365IntegrationAddEditForm>(() => list.DoSelectionAction(Modal.Action(list.SelectionData.ActionsPaneItems, "UpdateDetails")), form =>
            {
                // Only the application ID is changed; the address has to survive the update
                // unchanged.
                form.Controls.OfType<TextBox>().ElementAt(1).Text = "app-2";
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Office365Integration saved;
            Assert.False(SrvcAcc.Office365IntegrationGet(null, out saved));
            Assert.Equal(new[] { "https://contoso.sharepoint.com/sites/erp", "app-2" },
                new[] { saved.tblOffice365Integration.Single().Office365SharePointAddress, saved.tblOffice365Integration.Single().Office365ApplicationID });
            list.Close();
        }

        [Fact]
        public void The_notification_and_self_service_addresses_are_stored_where_the_service_reads_them_and_one_not_a_URI_is_refused()
        {
            Assert.Contains("The web service address is not valid.", Edit<ConfigureNotificationsServiceSettingsForm>("Notifications", form =>
            {
                TextBox address = form.Controls.OfType<TextBox>().Single();
                Button ok = form.Controls.OfType<Button>().Single(b => b.Text == "OK");
                // A value that is not a URI is refused with a message and the dialog stays open,
                // so the same OK button can be pressed again with a valid address.
                address.Text = "not a uri";
                ok.PerformClick();
                address.Text = "https://notify.example.org/Notifications.svc";
                ok.PerformClick();
            }));
            // The address is read back through SAAAPI, the same parameter accessor the
            // notification side uses.
            Assert.Equal("https://notify.example.org/Notifications.svc", SAAAPI.ParametersGetCyraliaNotificationsWebService());

            Edit<ConfigureSelfServiceSettingsForm>("Self Service", form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = "https://self.example.org/";
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // The self-service address is stored under the SelfServiceWebSite parameter.
            Assert.Equal("https://self.example.org/", Parameters.Get("SelfServiceWebSite"));
        }

        [Fact]
        public void Purchase_order_authorisation_notifies_by_mail_with_the_remote_link()
        {
            Edit<ConfigurePOPAuthorisationServiceSettingsForm>("Purchase Order Authorisation", form =>
            {
                Modal.Find<CheckBox>(form, "cbUseEmailNotifications").Checked = true;
                Modal.Find<CheckBox>(form, "cbIncludeRemoteAuthorisationLink").Checked = true;
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.True(Parameters.POPEmailNotificationEnabled());
            RemoteAuthorisationConfig config;
            Assert.False(SrvcAcc.GetRemoteAuthorisationConfig(null, out config));
            // IncludeLink is stored as the integer 1 once the remote link box is ticked.
            Assert.Equal(1, config.RemoteAuthorisationConfiguration.Single().IncludeLink);
        }

        [Fact]
        public void A_company_is_given_a_payment_provider()
        {
            int company = Convert.ToInt32(Modal.Sql(site, "INSERT INTO tblCompany (CompanyName) VALUES ('Stores') RETURNING CompanyID"));
            Modal.Sql(site, "INSERT INTO tblPaymentConfiguration (PaymentConfigurationName) VALUES ('Card provider A'), ('Card provider B')");
            // The page needs only a CompanyForEdit dataset with one tblCompany row carrying the
            // new company's ID.
            CompanyForEdit data = new CompanyForEdit();
            CompanyForEdit.tblCompanyRow row = data.tblCompany.NewtblCompanyRow();
            row.CompanyID = company;
            data.tblCompany.AddtblCompanyRow(row);
            CompanyPaymentsPropertyPage page = new CompanyPaymentsPropertyPage(data, "Online Payments");
            using (PropertySheetDialog sheet = new PropertySheetDialog("Stores", new PropertyPageCollection { page }))
            {
                sheet.Show();
                // DoEvents lets the sheet create the page's controls before the combo box is
                // looked up.
                Application.DoEvents();
                Modal.Find<ComboBox>(page.Control, "cmbPayments").SelectedItem = "Card provider B";
                // OK returns true when the page's changes are accepted and saved.
                Assert.True(sheet.Sheet.OK());
                sheet.Close();
            }
            PaymentConfiguration payments;
            Assert.False(SrvcAcc.PaymentsGetListWithSelectedConfiguration(null, company, out payments));
            // The configuration linked to the company is found by its ID in the list of
            // configurations.
            Assert.Equal("Card provider B", payments.tblPaymentConfiguration.FindByPaymentConfigurationID(payments.refPaymentConfigurationCompany.Single().PaymentConfigurationID).PaymentConfigurationName);
        }
    }
}
