/*
 * Shows a connect dialog whose host, port and transport boxes are prefilled from the saved
 * settings, with earlier hosts offered in the host list. Address joins the three box texts and
 * parses them, and clicking Connect writes the entered values and a rebuilt recent-host list back
 * to the settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.Properties;

namespace Telbezo.Palplus.Integration.Apps.ConnectControl
{
	public partial class ConnectForm : Form
	{
		public ConnectForm()
		{
			InitializeComponent();

			// The saved list can be null on first use, so it is replaced with an empty one before
			// the loop below reads it.
			if (Settings.Default.recentHost == null)
			{
				Settings.Default.recentHost = new System.Collections.Specialized.StringCollection();
			}

			foreach(string hostName in Settings.Default.recentHost)
			{
				hostControl.Items.Add(hostName);
			}

			Host = Settings.Default.host;

			Port = Settings.Default.port;
			// An empty saved port falls back to "Auto", and an empty transport falls back to
			// NetTcp below.
			if (String.IsNullOrEmpty(Port))
			{
				Port = "Auto";
			}

			Transport = Settings.Default.transport;
			if (String.IsNullOrEmpty(Transport))
			{
				Transport = TransportProtocol.NetTcp.ToString();
			}

			label1.UseCompatibleTextRendering = true;
			label2.UseCompatibleTextRendering = true;
			label3.UseCompatibleTextRendering = true;
		}

		public string Title
		{
			get { return Text; }
			set {
				Text = value;
			}
		}

		public string Host
		{
			get { return hostControl.Text ?? String.Empty; }
			private set {
				hostControl.Text = value;
			}
		}

		public string Port
		{
			get { return portControl.Text ?? String.Empty; }
			private set {
				portControl.Text = value;
			}
		}

		public string Transport
		{
			get { return transportControl.Text ?? String.Empty; }
			private set {
				transportControl.Text = value;
			}
		}

		public PalRemoteAddress Address {
			get {
				PalRemoteAddress address = null;

				// Builds text such as "server1:Auto:NetTcp"; the result is whatever TryParse
				// writes out.
				PalRemoteAddress.TryParse(String.Format("{0}:{1}:{2}", Host, Port, Transport), out address);

				return address;
			}
		}

		private void SaveSettings()
		{
			if (!String.IsNullOrEmpty(Host)) { Settings.Default.host = Host; }
			if (!String.IsNullOrEmpty(Port)) { Settings.Default.port = Port; }
			if (!String.IsNullOrEmpty(Transport)) { Settings.Default.transport = Transport; }

			// The current host goes first, then earlier entries without blanks or duplicates,
			// stopping at 10. For example, host "b" with items "a", "b", "c" gives "b", "a", "c".
			var recentlyUsedHosts = Settings.Default.recentHost = new System.Collections.Specialized.StringCollection();
			if (!String.IsNullOrEmpty(Host)) { recentlyUsedHosts.Add(Host); }

			foreach(string hostName in hostControl.Items)
			{
				if (String.IsNullOrEmpty(hostName)) { continue; }

				if (!recentlyUsedHosts.Contains(hostName))
				{
					recentlyUsedHosts.Add(hostName);
					if (recentlyUsedHosts.Count == 10) { break; }
				}
			}

			Settings.Default.Save();
		}

		private void connectButton_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}
	}
}
