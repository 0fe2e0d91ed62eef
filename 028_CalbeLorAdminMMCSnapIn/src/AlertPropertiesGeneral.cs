/*
 * Edits the general settings of one alert configuration row: its name, message, enabled and
 * run-only-once flags, and polling interval. OnLoad takes the first row of the AlertForEdit data
 * set and fills the controls from it. After that, each control event writes its value straight
 * back into that row and marks the owning property page dirty. UpdateAlertGeneral validates the
 * name, sends the data set through SrvcAcc and stores the returned OpLock, while UpdateNode copies
 * the saved values onto a console result node.
 */
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.Kernel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
	public class AlertPropertiesGeneral : SAABaseForm
	{
		/// <summary>
		/// Data set shared with the property page; the row edited here is its first alert
		/// configuration row, and the whole set is what UpdateAlertGeneral sends.
		/// </summary>
		private AlertForEdit alertForEdit;

		private AlertForEdit.tblAlertConfigurationRow alert;

		/// <summary>
		/// Owning page; it receives the Dirty flag and supplies the sheet used for validation
		/// messages.
		/// </summary>
		private AlertPropertiesPropertyPage PropPage;

		private IContainer components;

		private PictureBox pictureBox1;

		private GroupBox gbGeneral;

		private GroupBox gbSettings;

		private Panel pnlTop;

		private TextBox txtAlertName;

		private Label lblAlertName;

		private Label lblAlertType;

		private TextBox txtAlertMessage;

		private Label lblAlertMessage;

		private CheckBox cbAlertEnabled;

		private GroupBox gbInterval;

		private ComboBox cmbInterval;

		private Label lblInterval;

		public Label lblTitle;

		private CheckBox cbRunOnlyOnce;

		private TableLayoutPanel tableLayoutPanel1;

		private Label lblAlertTypeValue;



		public AlertPropertiesGeneral()
		{
			InitializeComponent();
		}

		/// <summary>
		/// OnLoad reads alertForEdit, so a form built with the parameterless constructor has no row
		/// to show.
		/// </summary>
		public AlertPropertiesGeneral(AlertForEdit ds, AlertPropertiesPropertyPage pp)
		{
			InitializeComponent();
			PropPage = pp;
			alertForEdit = ds;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The row must be taken before the controls are filled, because setting their values
			// raises the change handlers, which write into alert.
			alert = alertForEdit.tblAlertConfiguration[0];
			FillCmbIntervals();
			FillAlertPropertiesForm();
		}

		/// <summary>
		/// Item order fixes the indexes that SetIntervalValue selects, so the two must change
		/// together; values are in seconds, e.g. 7200 for two hours.
		/// </summary>
		private void FillCmbIntervals()
		{
			AlertInterval item = new AlertInterval(txtres.Page_Alert_InvervalZeroMinutes, 0);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval30Minutes, 1800);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval1Hour, 3600);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval2Hours, 7200);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval4Hours, 14400);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval6Hours, 21600);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval12Hours, 43200);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval1Day, 86400);
			cmbInterval.Items.Add(item);
			item = new AlertInterval(txtres.Page_Alert_Interval1Week, 604800);
			cmbInterval.Items.Add(item);
		}

		private void FillAlertPropertiesForm()
		{
			txtAlertName.Text = alert.AlertConfigurationName;
			txtAlertMessage.Text = alert.AlertConfigurationMessage;
			string text = "";
			string alertConfigurationAlertType = alert.AlertConfigurationAlertType;
			// Type codes map to localized labels; the user-locked and backup-completed types get
			// the run-once box cleared and disabled, and unknown codes still get a generic label.
			switch (alertConfigurationAlertType)
			{
			case "ual":
				text = txtres.Page_Alerts_AlertTypeUserLocked;
				DisableSetRunOnce();
				break;
			case "dbc":
				text = txtres.Page_Alerts_AlertTypeDBBackupCompleted;
				DisableSetRunOnce();
				break;
			case "lds":
				text = txtres.Page_Alerts_AlertTypeLowDiskSpace;
				break;
			default:
				text = txtres.Page_Alerts_AlertTypeNotDescribed;
				break;
			}
			lblAlertTypeValue.Text = text;
			cbAlertEnabled.Checked = (alert.AlertConfigurationIsEnabled == 1);
			cbRunOnlyOnce.Checked = (alert.AlertConfigurationRunOnlyOnce == 1);
			// A run-once alert has no repeat interval, so the interval group is disabled.
			if (cbRunOnlyOnce.Checked)
			{
				gbInterval.Enabled = false;
			}
			SetIntervalValue();
		}

		private void DisableSetRunOnce()
		{
			cbRunOnlyOnce.Checked = false;
			cbRunOnlyOnce.Enabled = false;
		}

		/// <summary>
		/// Maps the stored seconds to a combo index by FillCmbIntervals order, e.g. 3600 selects
		/// index 2. Any other value is appended as a plain text entry and nothing is selected; that
		/// entry is not an AlertInterval, so choosing it leaves the row unchanged.
		/// </summary>
		private void SetIntervalValue()
		{
			int alertConfigurationPollingTimeInSec = alert.AlertConfigurationPollingTimeInSec;
			if (alertConfigurationPollingTimeInSec == 604800)
			{
				cmbInterval.SelectedIndex = 8;
			}
			else
			{
				switch (alertConfigurationPollingTimeInSec)
				{
				case 0:
					cmbInterval.SelectedIndex = 0;
					break;
				case 1800:
					cmbInterval.SelectedIndex = 1;
					break;
				case 3600:
					cmbInterval.SelectedIndex = 2;
					break;
				case 7200:
					cmbInterval.SelectedIndex = 3;
					break;
				case 14400:
					cmbInterval.SelectedIndex = 4;
					break;
				case 21600:
					cmbInterval.SelectedIndex = 5;
					break;
				case 43200:
					cmbInterval.SelectedIndex = 6;
					break;
				case 86400:
					cmbInterval.SelectedIndex = 7;
					break;
				default:
					cmbInterval.Items.Add(alertConfigurationPollingTimeInSec.ToString() + " seconds");
					break;
				}
			}
		}

		/// <summary>
		/// Only the name is required. On failure the message is shown through the property sheet,
		/// which then switches to its first page so the user can correct the name.
		/// </summary>
		public bool CheckValues()
		{
			if (txtAlertName.Text.Length == 0)
			{
				MessageBoxParameters messageBoxParameters = new MessageBoxParameters();
				messageBoxParameters.Icon = MessageBoxIcon.Exclamation;
				messageBoxParameters.Buttons = MessageBoxButtons.OK;
				messageBoxParameters.DefaultButton = MessageBoxDefaultButton.Button1;
				messageBoxParameters.Text = txtres.Page_Alerts_AlertNameCannotBeEmpty;
				messageBoxParameters.Caption = UITools.ApplicationTitle;
				PropPage.ParentSheet.ShowDialog(messageBoxParameters);
				PropPage.ParentSheet.SetActivePage(0);
				return false;
			}
			return true;
		}

		private void cbRunOnlyOnce_CheckedChanged(object sender, EventArgs e)
		{
			if (((CheckBox)sender).Checked)
			{
				gbInterval.Enabled = false;
				alert.AlertConfigurationRunOnlyOnce = 1;
			}
			else
			{
				gbInterval.Enabled = true;
				alert.AlertConfigurationRunOnlyOnce = 0;
			}
			SetDirty();
		}

		/// <summary>
		/// An emptied box does not clear the stored name, so the row keeps its last non-empty name;
		/// CheckValues still rejects the empty box on save.
		/// </summary>
		private void txtAlertName_TextChanged(object sender, EventArgs e)
		{
			if (txtAlertName.Text.Length > 0)
			{
				alert.AlertConfigurationName = txtAlertName.Text;
				SetDirty();
			}
		}

		private void txtAlertMessage_TextChanged(object sender, EventArgs e)
		{
			if (txtAlertMessage.Text.Length > 0)
			{
				alert.AlertConfigurationMessage = txtAlertMessage.Text;
			}
			else
			{
				alert.AlertConfigurationMessage = string.Empty;
			}
			SetDirty();
		}

		private void cbAlertEnabled_CheckedChanged(object sender, EventArgs e)
		{
			alert.AlertConfigurationIsEnabled = (cbAlertEnabled.Checked ? 1 : 0);
			SetDirty();
		}

		/// <summary>
		/// The null check covers the appended text entry, which is not an AlertInterval, and the
		/// no-selection state.
		/// </summary>
		private void cmbIntervalUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			AlertInterval interval = cmbInterval.SelectedItem as AlertInterval;
			if (interval == null)
			{
				return;
			}
			alert.AlertConfigurationPollingTimeInSec = interval.intervalInSeconds;
			SetDirty();
		}

		/// <summary>
		/// Any exception from setting the page's Dirty flag is swallowed, so an edit never fails on
		/// it.
		/// </summary>
		private void SetDirty()
		{
			try
			{
				PropPage.Dirty = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns false on a validation failure or when AlertUpdateGeneral returns true, which
		/// this code treats as failure. The returned OpLock is copied into the row, which belongs
		/// to the data set that later updates send.
		/// </summary>
		public bool UpdateAlertGeneral()
		{
			if (!CheckValues())
			{
				return false;
			}
			LockingInfo info = new LockingInfo();
			if (SrvcAcc.AlertUpdateGeneral(this, alertForEdit, out info))
			{
				return false;
			}
			if (info.OpLock != null)
			{
				alert.OpLock = info.OpLock;
			}
			return true;
		}

		/// <summary>
		/// Sub-item 0 shows the enabled flag and sub-item 1 the run-only-once flag, each as Yes or
		/// No; any exception is reported and gives false.
		/// </summary>
		public bool UpdateNode(ResultNode node)
		{
			try
			{
				node.DisplayName = alert.AlertConfigurationName;
				node.SubItemDisplayNames[0] = ((alert.AlertConfigurationIsEnabled == 1) ? "Yes" : "No");
				node.SubItemDisplayNames[1] = ((alert.AlertConfigurationRunOnlyOnce == 1) ? "Yes" : "No");
			}
			catch (Exception ex)
			{
				MsgBox.Error(this, txtres.Page_Alerts_ErrorOnNode, ex);
				return false;
			}
			return true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertPropertiesGeneral));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.gbGeneral = new System.Windows.Forms.GroupBox();
			this.lblAlertTypeValue = new System.Windows.Forms.Label();
			this.txtAlertMessage = new System.Windows.Forms.TextBox();
			this.lblAlertMessage = new System.Windows.Forms.Label();
			this.lblAlertType = new System.Windows.Forms.Label();
			this.txtAlertName = new System.Windows.Forms.TextBox();
			this.lblAlertName = new System.Windows.Forms.Label();
			this.gbSettings = new System.Windows.Forms.GroupBox();
			this.cbAlertEnabled = new System.Windows.Forms.CheckBox();
			this.cbRunOnlyOnce = new System.Windows.Forms.CheckBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.gbInterval = new System.Windows.Forms.GroupBox();
			this.cmbInterval = new System.Windows.Forms.ComboBox();
			this.lblInterval = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.gbGeneral.SuspendLayout();
			this.gbSettings.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.gbInterval.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(38, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(78, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Alert Properties";
			this.lblTitle.UseMnemonic = false;
			this.gbGeneral.Controls.Add(this.lblAlertTypeValue);
			this.gbGeneral.Controls.Add(this.txtAlertMessage);
			this.gbGeneral.Controls.Add(this.lblAlertMessage);
			this.gbGeneral.Controls.Add(this.lblAlertType);
			this.gbGeneral.Controls.Add(this.txtAlertName);
			this.gbGeneral.Controls.Add(this.lblAlertName);
			this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbGeneral.Location = new System.Drawing.Point(6, 46);
			this.gbGeneral.Margin = new System.Windows.Forms.Padding(6);
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.Padding = new System.Windows.Forms.Padding(6);
			this.gbGeneral.Size = new System.Drawing.Size(317, 118);
			this.gbGeneral.TabIndex = 1;
			this.gbGeneral.TabStop = false;
			this.gbGeneral.Text = "General";
			this.lblAlertTypeValue.AutoSize = true;
			this.lblAlertTypeValue.Location = new System.Drawing.Point(94, 19);
			this.lblAlertTypeValue.Name = "lblAlertTypeValue";
			this.lblAlertTypeValue.Size = new System.Drawing.Size(62, 13);
			this.lblAlertTypeValue.TabIndex = 2;
			this.lblAlertTypeValue.Text = "lblAlertType";
			this.txtAlertMessage.AcceptsReturn = true;
			this.txtAlertMessage.Location = new System.Drawing.Point(97, 75);
			this.txtAlertMessage.MaxLength = 1999;
			this.txtAlertMessage.Multiline = true;
			this.txtAlertMessage.Name = "txtAlertMessage";
			this.txtAlertMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAlertMessage.Size = new System.Drawing.Size(176, 36);
			this.txtAlertMessage.TabIndex = 6;
			this.txtAlertMessage.TextChanged += new System.EventHandler(txtAlertMessage_TextChanged);
			this.lblAlertMessage.AutoSize = true;
			this.lblAlertMessage.Location = new System.Drawing.Point(9, 75);
			this.lblAlertMessage.Name = "lblAlertMessage";
			this.lblAlertMessage.Size = new System.Drawing.Size(77, 13);
			this.lblAlertMessage.TabIndex = 5;
			this.lblAlertMessage.Text = "Alert &Message:";
			this.lblAlertType.AutoSize = true;
			this.lblAlertType.Location = new System.Drawing.Point(9, 19);
			this.lblAlertType.Name = "lblAlertType";
			this.lblAlertType.Size = new System.Drawing.Size(58, 13);
			this.lblAlertType.TabIndex = 1;
			this.lblAlertType.Text = "Alert Type:";
			this.txtAlertName.Location = new System.Drawing.Point(97, 45);
			this.txtAlertName.MaxLength = 199;
			this.txtAlertName.Name = "txtAlertName";
			this.txtAlertName.Size = new System.Drawing.Size(176, 20);
			this.txtAlertName.TabIndex = 4;
			this.txtAlertName.TextChanged += new System.EventHandler(txtAlertName_TextChanged);
			this.lblAlertName.AutoSize = true;
			this.lblAlertName.Location = new System.Drawing.Point(9, 45);
			this.lblAlertName.Name = "lblAlertName";
			this.lblAlertName.Size = new System.Drawing.Size(62, 13);
			this.lblAlertName.TabIndex = 3;
			this.lblAlertName.Text = "Alert &Name:";
			this.gbSettings.Controls.Add(this.cbAlertEnabled);
			this.gbSettings.Controls.Add(this.cbRunOnlyOnce);
			this.gbSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSettings.Location = new System.Drawing.Point(6, 176);
			this.gbSettings.Margin = new System.Windows.Forms.Padding(6);
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Size = new System.Drawing.Size(317, 63);
			this.gbSettings.TabIndex = 2;
			this.gbSettings.TabStop = false;
			this.gbSettings.Text = "Settings";
			this.cbAlertEnabled.AutoSize = true;
			this.cbAlertEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbAlertEnabled.Location = new System.Drawing.Point(9, 16);
			this.cbAlertEnabled.Margin = new System.Windows.Forms.Padding(0);
			this.cbAlertEnabled.MinimumSize = new System.Drawing.Size(95, 0);
			this.cbAlertEnabled.Name = "cbAlertEnabled";
			this.cbAlertEnabled.Size = new System.Drawing.Size(95, 17);
			this.cbAlertEnabled.TabIndex = 1;
			this.cbAlertEnabled.Text = "Alert &Enabled";
			this.cbAlertEnabled.UseVisualStyleBackColor = true;
			this.cbAlertEnabled.CheckedChanged += new System.EventHandler(cbAlertEnabled_CheckedChanged);
			this.cbRunOnlyOnce.AutoSize = true;
			this.cbRunOnlyOnce.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbRunOnlyOnce.Location = new System.Drawing.Point(9, 40);
			this.cbRunOnlyOnce.Margin = new System.Windows.Forms.Padding(0);
			this.cbRunOnlyOnce.Name = "cbRunOnlyOnce";
			this.cbRunOnlyOnce.Size = new System.Drawing.Size(99, 17);
			this.cbRunOnlyOnce.TabIndex = 3;
			this.cbRunOnlyOnce.Text = "&Run Only Once";
			this.cbRunOnlyOnce.UseVisualStyleBackColor = true;
			this.cbRunOnlyOnce.CheckedChanged += new System.EventHandler(cbRunOnlyOnce_CheckedChanged);
			this.pnlTop.Controls.Add(this.pictureBox1);
			this.pnlTop.Controls.Add(this.lblTitle);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(3, 3);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(323, 34);
			this.pnlTop.TabIndex = 0;
			this.gbInterval.Controls.Add(this.cmbInterval);
			this.gbInterval.Controls.Add(this.lblInterval);
			this.gbInterval.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbInterval.Location = new System.Drawing.Point(6, 251);
			this.gbInterval.Margin = new System.Windows.Forms.Padding(6);
			this.gbInterval.Name = "gbInterval";
			this.gbInterval.Size = new System.Drawing.Size(317, 52);
			this.gbInterval.TabIndex = 3;
			this.gbInterval.TabStop = false;
			this.gbInterval.Text = "Interval Settings";
			this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInterval.FormattingEnabled = true;
			this.cmbInterval.Location = new System.Drawing.Point(93, 26);
			this.cmbInterval.Name = "cmbInterval";
			this.cmbInterval.Size = new System.Drawing.Size(183, 21);
			this.cmbInterval.TabIndex = 10;
			this.cmbInterval.SelectedIndexChanged += new System.EventHandler(cmbIntervalUnits_SelectedIndexChanged);
			this.lblInterval.AutoSize = true;
			this.lblInterval.Location = new System.Drawing.Point(9, 26);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(72, 13);
			this.lblInterval.TabIndex = 9;
			this.lblInterval.Text = "Alert &Inverval:";
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.gbGeneral, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbInterval, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.gbSettings, 0, 2);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 9);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75f));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(329, 309);
			this.tableLayoutPanel1.TabIndex = 6;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(347, 327);
			base.Controls.Add(this.tableLayoutPanel1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "AlertPropertiesGeneral";
			base.Padding = new System.Windows.Forms.Padding(6);
			this.Text = "Alert Properties";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.gbSettings.ResumeLayout(false);
			this.gbSettings.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.gbInterval.ResumeLayout(false);
			this.gbInterval.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
