/*
 * Builds, when the form loads, a two-column list of service names and the addresses they are
 * reached at. The configuration database appears only if its parameters can be read, and the admin
 * web service always appears. The notifications web service and the self-service site appear only
 * after an authenticated logon, when the parameters can be reloaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Lists the addresses the site's services are reached at: the configuration database, the admin web service
    /// and the web services and site its parameters name.
    /// </summary>
    public class ServiceAddressForm : SAABaseForm
    {
        private readonly ListView lvAddresses;
        private readonly Button btnClose;

        public ServiceAddressForm()
        {
            Text = "Service Endpoints";
            ClientSize = new Size(560, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            lvAddresses = new ListView { View = View.Details, FullRowSelect = true, Location = new Point(12, 12), Size = new Size(536, 180) };
            lvAddresses.Columns.Add("Service", 200);
            lvAddresses.Columns.Add("Address", 320);
            btnClose = new Button { Text = "&Close", DialogResult = DialogResult.OK, Location = new Point(473, 204), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { lvAddresses, btnClose });
            AcceptButton = CancelButton = btnClose;

            Load += ServiceAddressForm_Load;
        }

        private void ServiceAddressForm_Load(object sender, EventArgs e)
        {
            string server, database;
            // A false return means the read succeeded. The row reads as database on server, so
            // database Cfg on server Srv1 shows as Cfg on Srv1.
            if (!SrvcAcc.ConfigDBParametersGet(null, out server, out database))
                Add("Configuration database", string.Format("{0} on {1}", database, server));
            Add("Admin web service", Things.AdminWebServiceUri);
            if (App.Authenticated)
            {
                // Reloaded first, so the two values come from the current parameters rather than
                // an earlier read.
                ParametersHolder.Current.Reload();
                Add("Notifications web service", ParametersHolder.Current["Notifications Address"]);
                Add("Self service web site", ParametersHolder.Current["SelfServiceWebSite"]);
            }
        }

        private void Add(string service, string address)
        {
            // A null or empty address shows as <not set> instead of a blank cell.
            lvAddresses.Items.Add(new ListViewItem(new[] { service, string.IsNullOrEmpty(address) ? "<not set>" : address }));
        }
    }
}
