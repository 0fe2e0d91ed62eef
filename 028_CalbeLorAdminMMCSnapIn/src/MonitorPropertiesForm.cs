/*
 * Shows and saves the two monitor polling intervals, in minutes, read from the site parameters
 * held by ParametersHolder. OnLoad reloads the parameters and loads both spinners. A change to
 * either spinner marks the owning property page dirty, and OnOK or OnApply then sends both values
 * through SrvcAcc.
 */
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
	public class MonitorPropertiesForm : SAABaseForm
	{
		private ResultNode _rn;

		private IContainer components;

		private GroupBox groupBox1;

		private NumericUpDown numConfigurationPooling;

		private NumericUpDown numAlertPoolingInterval;

		private Label label2;

		private Label label1;

		private Label label4;

		private Label label3;

		public AlertMonitorPropertyPage PropPage = new AlertMonitorPropertyPage();

		public MonitorPropertiesForm(AlertMonitorPropertyPage parentAlertMonitorPropertyPage, ResultNode rn)
		{
			InitializeComponent();
			_rn = rn;
			PropPage = parentAlertMonitorPropertyPage;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The intervals the monitor runs at (site parameters, minutes); showing them is no change.
			ParametersHolder.Current.Reload();
			numAlertPoolingInterval.Value = Interval(SrvcAcc.ALERT_POLLING_INTERVAL_PARAMETER);
			numConfigurationPooling.Value = Interval(SrvcAcc.CONFIGURATION_POLLING_INTERVAL_PARAMETER);
			// Setting the spinners raises their ValueChanged handlers, which mark the page dirty,
			// so the flag is cleared after loading.
			PropPage.Dirty = false;
		}

		/// <summary>
		/// Parses a parameter as whole minutes and clamps it to 0..1440, the spinners' range, so
		/// assigning Value stays in range; e.g. "90" gives 90, "2000" gives 1440 and unparsable
		/// text gives 0.
		/// </summary>
		private decimal Interval(string parameter)
		{
			int minutes;
			return int.TryParse(ParametersHolder.Current[parameter], out minutes) ? Math.Max(0, Math.Min(minutes, 1440)) : 0;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			DialogResult dialogResult = base.DialogResult;
		}

		public void OnOK(ResultNode rn)
		{
			// Nothing is sent unless a spinner changed. Clearing Dirty after a successful send stops
			// a later OK or Apply from sending the same values again.
			if (PropPage.Dirty)
			{
				if (SaveChanges())
				{
					PropPage.Dirty = false;
				}
			}
		}

		public void OnApply(ResultNode rn)
		{
			if (PropPage.Dirty)
			{
				if (SaveChanges())
				{
					PropPage.Dirty = false;
				}
			}
		}

		/// <summary>
		/// Spinner values are whole numbers, so their text parses as int. A true result from
		/// AlertUpdateMonitorProperties counts as failure, and in that case Dirty stays set.
		/// </summary>
		public bool SaveChanges()
		{
			return !SrvcAcc.AlertUpdateMonitorProperties(this, int.Parse(numAlertPoolingInterval.Value.ToString()), int.Parse(numConfigurationPooling.Value.ToString()));
		}

		private void numAlertPoolingInterval_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				PropPage.Dirty = true;
			}
			catch
			{
			}
		}

		private void numConfigurationPooling_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				PropPage.Dirty = true;
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numConfigurationPooling = new System.Windows.Forms.NumericUpDown();
			this.numAlertPoolingInterval = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numConfigurationPooling).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numAlertPoolingInterval).BeginInit();
			base.SuspendLayout();
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.numConfigurationPooling);
			this.groupBox1.Controls.Add(this.numAlertPoolingInterval);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(357, 107);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Intervals";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(158, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(43, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "minutes";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(158, 77);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "minutes";
			this.numConfigurationPooling.ContextMenu = null;
			this.numConfigurationPooling.Location = new System.Drawing.Point(10, 77);
			this.numConfigurationPooling.Maximum = new decimal(new int[4] { 1440, 0, 0, 0 });
			this.numConfigurationPooling.Name = "numConfigurationPooling";
			this.numConfigurationPooling.Size = new System.Drawing.Size(142, 20);
			this.numConfigurationPooling.TabIndex = 3;
			this.numConfigurationPooling.ValueChanged += new System.EventHandler(numConfigurationPooling_ValueChanged);
			this.numAlertPoolingInterval.ContextMenu = null;
			this.numAlertPoolingInterval.Location = new System.Drawing.Point(10, 36);
			this.numAlertPoolingInterval.Maximum = new decimal(new int[4] { 1440, 0, 0, 0 });
			this.numAlertPoolingInterval.Name = "numAlertPoolingInterval";
			this.numAlertPoolingInterval.Size = new System.Drawing.Size(142, 20);
			this.numAlertPoolingInterval.TabIndex = 2;
			this.numAlertPoolingInterval.ValueChanged += new System.EventHandler(numAlertPoolingInterval_ValueChanged);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Configuration &Polling Interval:";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Alert Polling Interval:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(381, 131);
			base.Controls.Add(this.groupBox1);
			base.Name = "MonitorPropertiesForm";
			this.Text = "Monitor Properties";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numConfigurationPooling).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numAlertPoolingInterval).EndInit();
			base.ResumeLayout(false);
		}
	}
}
