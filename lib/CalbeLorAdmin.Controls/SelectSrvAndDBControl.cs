/*
 * Lets the user type or choose a SQL Server and a database on it, fetching the lists from an
 * IProvideSqlServersList only when a drop-down opens. A text change in either box raises
 * PropertiesChanged with both current values, except while SetProperties fills them in from code.
 * Each fetch is wrapped in a begin and end event pair so a host can show progress. The database
 * list is fetched only once a server name is present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// Lists the SQL Servers the admin tools can reach and the databases on each.
    /// </summary>
    public interface IProvideSqlServersList
    {
        IEnumerable<string> ListServers();
        /// <summary>
        /// Receives the server box text as it stands, whether typed or chosen.
        /// </summary>
        IEnumerable<string> ListDatabasesFor(string sqlServerName);
    }

    /// <summary>
    /// The server and database a SelectSrvAndDBControl holds after a change.
    /// </summary>
    public class ServerDatabaseEventArgs : EventArgs
    {
        public ServerDatabaseEventArgs(string serverName, string databaseName)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
        }

        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
    }

    /// <summary>
    /// Picks a SQL Server and a database on it: both are typed or chosen from the lists the
    /// SqlServerListProvider gives when a list is dropped down.
    /// </summary>
    public class SelectSrvAndDBControl : UserControl
    {
        private readonly Label lblServer;
        private readonly Label lblDatabase;
        private readonly ComboBox cmbServer;
        private readonly ComboBox cmbDatabase;
        /// <summary>
        /// True only inside SetProperties, so the two TextChanged events it causes stay silent.
        /// </summary>
        private bool _settingProperties;
        private bool _showServerInfo = true;

        public event EventHandler<ServerDatabaseEventArgs> PropertiesChanged;
        public event EventHandler ServerSearchBegin;
        public event EventHandler ServerSearchEnd;
        public event EventHandler DatabaseSearchBegin;
        public event EventHandler DatabaseSearchEnd;

        public SelectSrvAndDBControl()
        {
            lblServer = new Label { Text = "&Server:", Left = 0, Top = 4, Width = 70 };
            cmbServer = new ComboBox { Left = 75, Top = 0, Width = 235, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            lblDatabase = new Label { Text = "&Database:", Left = 0, Top = 32, Width = 70 };
            cmbDatabase = new ComboBox { Left = 75, Top = 28, Width = 235, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            cmbServer.DropDown += cmbServer_DropDown;
            cmbDatabase.DropDown += cmbDatabase_DropDown;
            // Fires on every keystroke, so PropertiesChanged may be raised many times while a name
            // is typed, each time carrying both values.
            cmbServer.TextChanged += (s, e) => OnPropertiesChanged();
            cmbDatabase.TextChanged += (s, e) => OnPropertiesChanged();
            Controls.AddRange(new Control[] { lblServer, cmbServer, lblDatabase, cmbDatabase });
            Size = new System.Drawing.Size(316, 56);
        }

        public IProvideSqlServersList SqlServerListProvider { get; set; }

        public string ServerName
        {
            get { return cmbServer.Text; }
        }

        public string DatabaseName
        {
            get { return cmbDatabase.Text; }
        }

        /// <summary>False hides the server row; the database row stays.</summary>
        public bool ShowServerInfo
        {
            get { return _showServerInfo; }
            // The chained assignment hides or shows the label and the box together and keeps the
            // field in step with them.
            set { _showServerInfo = lblServer.Visible = cmbServer.Visible = value; }
        }

        /// <summary>True shows the database name without letting it change.</summary>
        public bool DatabaseInfoReadOnly
        {
            get { return !cmbDatabase.Enabled; }
            set { cmbDatabase.Enabled = !value; }
        }

        /// <summary>Shows the given server and database without raising PropertiesChanged.</summary>
        public void SetProperties(string serverName, string databaseName)
        {
            // The server is set before the database. The finally clears the flag even if a setter
            // throws, so later edits still raise the event.
            _settingProperties = true;
            try
            {
                cmbServer.Text = serverName;
                cmbDatabase.Text = databaseName;
            }
            finally
            {
                _settingProperties = false;
            }
        }

        private void OnPropertiesChanged()
        {
            if (!_settingProperties && PropertiesChanged != null)
                PropertiesChanged(this, new ServerDatabaseEventArgs(ServerName, DatabaseName));
        }

        private void cmbServer_DropDown(object sender, EventArgs e)
        {
            if (SqlServerListProvider == null)
                return;
            Fill(cmbServer, ServerSearchBegin, ServerSearchEnd, () => SqlServerListProvider.ListServers());
        }

        private void cmbDatabase_DropDown(object sender, EventArgs e)
        {
            // No database list is fetched without a provider or before a server name is entered.
            if (SqlServerListProvider == null || string.IsNullOrEmpty(ServerName))
                return;
            Fill(cmbDatabase, DatabaseSearchBegin, DatabaseSearchEnd, () => SqlServerListProvider.ListDatabasesFor(ServerName));
        }

        /// <summary>
        /// The end event is raised in the finally, so a host that shows a busy state on begin
        /// always gets to clear it, even when the provider throws; the exception itself still
        /// reaches the caller.
        /// </summary>
        private void Fill(ComboBox combo, EventHandler begin, EventHandler end, Func<IEnumerable<string>> list)
        {
            if (begin != null)
                begin(this, EventArgs.Empty);
            try
            {
                // The typed text is saved and put back after the items are replaced, so opening
                // the list does not lose what was entered.
                string text = combo.Text;
                combo.Items.Clear();
                // The provider's sequence is enumerated here, inside the try, so any work it
                // defers also falls between the begin and end events.
                foreach (string item in list())
                    combo.Items.Add(item);
                combo.Text = text;
            }
            finally
            {
                if (end != null)
                    end(this, EventArgs.Empty);
            }
        }
    }
}
