/*
 * Lets the user edit who is notified for one alert configuration: roles, users and e-mail
 * addresses, for the notification type chosen in the combo box. The list view is filled from the
 * AlertForEdit dataset. Each add handler opens a dialog that gets this form, then compares the
 * list's item count before and after to detect additions. New role and user items are then written
 * back as dataset rows. Remove and Clear delete the matching dataset rows along with the list
 * items, every edit sets the property page's Dirty flag, and UpdateAlertNotification passes the
 * dataset to SrvcAcc.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.Kernel;



namespace CalbeLorAdmin.MMCSnapIn
{
	public partial class AlertNotificationReceivers : SAABaseForm
	{
		#region Properties
		private AlertForEdit alertForEdit;
		private int alertID;
		private AlertNotificationPropertyPage PropPage;
		#endregion

		#region Constants
		/// <summary>
		/// These are the texts of the list's Type column, and every handler picks a dataset table
		/// by comparing SubItems[1].Text with them, so changing one changes which rows get found.
		/// </summary>
		private const string ROLE = "Role";
		private const string USER = "User";
		private const string EMAIL = "E-Mail";
		#endregion


		#region Constructors and Overrides
		public AlertNotificationReceivers(AlertForEdit ds, AlertNotificationPropertyPage pp)
		{
			InitializeComponent();
			this.PropPage = pp;
			this.alertForEdit = ds;
			// Reads the ID from the first configuration row, so the dataset must hold at least one
			// row in tblAlertConfiguration or indexing throws.
			alertID = alertForEdit.tblAlertConfiguration[0].AlertConfigurationID;
		}
		#endregion

		#region Event Handler
		private void btnAddRole_Click(object sender, EventArgs e)
		{
			// A different item count after OK is the only sign the dialog added entries to
			// lvNotification.
			int originalCount = this.lvNotification.Items.Count;

			// The notification type is the combo index plus one, so index 0 gives type 1. The
			// second argument is false here and true in btnAddUser_Click.
			AddNewNotification addNotificationForm = new AddNewNotification(alertForEdit, false, this, cmbNotificationType.SelectedIndex + 1);
			DialogResult result = addNotificationForm.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				if (originalCount != this.lvNotification.Items.Count)
				{
					this.PropPage.Dirty = true;

					// Scans every item, not just new ones; the lookup on (type, role ID, alert ID)
					// skips roles that already have a row, so existing roles are not added twice.
					foreach (ListViewItem temp in this.lvNotification.Items)
					{
						if (temp.SubItems[1].Text == ROLE &&
							  this.alertForEdit.refAlertConfigurationRole.FindByAlertConfigurationRoleNotificationTypeRoleIDAlertConfigurationID(
									(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(temp.Tag), this.alertID) == null)
						{
							AlertForEdit.refAlertConfigurationRoleRow arR = this.alertForEdit.refAlertConfigurationRole.NewrefAlertConfigurationRoleRow();

							arR.AlertConfigurationID = alertID;
							// The Tag holds the role ID as an object, and Convert.ToInt32 turns it
							// back into the key value.
							arR.RoleID = Convert.ToInt32(temp.Tag);
							arR.AlertConfigurationRoleNotificationType = cmbNotificationType.SelectedIndex + 1;

							this.alertForEdit.refAlertConfigurationRole.AddrefAlertConfigurationRoleRow(arR);
						}
					}
				}
				// Runs on any OK result, even with no additions, so column widths and button
				// states stay current.
				SetFormLayout();
			}
		}

		private void btnAddUser_Click(object sender, EventArgs e)
		{
			int originalCount = this.lvNotification.Items.Count;

			AddNewNotification addNotificationForm = new AddNewNotification(alertForEdit, true, this, cmbNotificationType.SelectedIndex + 1);
			DialogResult result = addNotificationForm.ShowDialog(this);


			if (result == DialogResult.OK)
			{
				if (originalCount != this.lvNotification.Items.Count)
				{
					this.PropPage.Dirty = true;

					foreach (ListViewItem temp in this.lvNotification.Items)
					{
						// Same pattern as for roles: only user items without a row for this type
						// and alert get a new refAlertConfigurationUser row.
						if (temp.SubItems[1].Text == USER &&
							  this.alertForEdit.refAlertConfigurationUser.FindByAlertConfigurationUserNotificationTypeUserIDAlertConfigurationID(
									(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(temp.Tag), this.alertID) == null)
						{
							AlertForEdit.refAlertConfigurationUserRow auR = this.alertForEdit.refAlertConfigurationUser.NewrefAlertConfigurationUserRow();

							auR.AlertConfigurationID = alertID;
							auR.UserID = Convert.ToInt32(temp.Tag);
							auR.AlertConfigurationUserNotificationType = cmbNotificationType.SelectedIndex + 1;

							this.alertForEdit.refAlertConfigurationUser.AddrefAlertConfigurationUserRow(auR);
						}
					}
				}
				SetFormLayout();
			}
		}

		/// <summary>
		/// Only one type is added, so index 0 and type 1 are the only choices. Setting
		/// SelectedIndex raises cmbNotificationType_SelectedIndexChanged, which already fills the
		/// list; the Clear here keeps this second fill from listing every entry twice.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			cmbNotificationType.Items.Add(txtres.Page_Alert_Email);
			cmbNotificationType.SelectedIndex = 0;

			lvNotification.Items.Clear();
			FillNotificationList(cmbNotificationType.SelectedIndex + 1);
		}

		/// <summary>
		/// Appends without clearing, so callers clear the list first. Items come in order: roles,
		/// users, then e-mails, each with its row ID in Tag and its kind in the second column.
		/// </summary>
		private void FillNotificationList(int notificationType)
		{
			//1 = E-Mail
			AlertForEdit.tblRoleRow[] Roles = this.alertForEdit.tblAlertConfiguration[0].FindRolesByNotificationType(notificationType);

			foreach (AlertForEdit.tblRoleRow tR in Roles)
			{
				ListViewItem LVIslot = new ListViewItem();
				LVIslot.Text = tR.RoleName;
				LVIslot.Tag = tR.RoleID;

				ListViewItem.ListViewSubItem LVSlot = new ListViewItem.ListViewSubItem();
				LVSlot.Text = ROLE;

				LVIslot.SubItems.Add(LVSlot);

				this.lvNotification.Items.Add(LVIslot);
			}
			{
				AlertForEdit.tblUserRow[] Users = this.alertForEdit.tblAlertConfiguration[0].FindUsersByNotificationType(notificationType);
				{
					foreach (AlertForEdit.tblUserRow tU in Users)
					{
						ListViewItem LVIslot = new ListViewItem();
						LVIslot.Text = tU.UserLoginName;
						LVIslot.Tag = tU.UserID;

						ListViewItem.ListViewSubItem LVSlot = new ListViewItem.ListViewSubItem();
						LVSlot.Text = USER;

						LVIslot.SubItems.Add(LVSlot);

						this.lvNotification.Items.Add(LVIslot);
					}

					// E-mail rows are listed only for type 1, and all rows of
					// tblAlertConfigurationEmail are shown without filtering.
					if (notificationType == 1)
					{
						foreach (AlertForEdit.tblAlertConfigurationEmailRow tAE in this.alertForEdit.tblAlertConfigurationEmail)
						{
							ListViewItem LVIslot = new ListViewItem();
							LVIslot.Text = tAE.AlertConfigurationEmail;
							LVIslot.Tag = tAE.AlertConfigurationEmailID;

							ListViewItem.ListViewSubItem LVSlot = new ListViewItem.ListViewSubItem();
							LVSlot.Text = EMAIL;

							LVIslot.SubItems.Add(LVSlot);

							this.lvNotification.Items.Add(LVIslot);
						}
					}

					SetFormLayout();

					this.lvNotification.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

					this.lvNotification.Refresh();
				}
			}
		}

		private void SetFormLayout()
		{
			// With no items, sizing to content would shrink the name column, so it is sized to its
			// header.
			if (this.lvNotification.Items.Count > 0)
				this.lvNotification.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			else
				this.lvNotification.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

			this.btnRemove.Enabled = (this.lvNotification.SelectedItems.Count > 0);
			this.btnClear.Enabled = (this.lvNotification.Items.Count > 0);
		}

		/// <summary>
		/// Returns the opposite of the service call: a true result from AlertUpdateNotification
		/// makes this return false.
		/// </summary>
		public bool UpdateAlertNotification()
		{
			if (SrvcAcc.AlertUpdateNotification(this, this.alertForEdit) == true)
				return false;
			else
				return true;
		}

		private void cmbNotificationType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the e-mail button usable only for type 1, the one type whose list includes
			// e-mail rows.
			if (cmbNotificationType.SelectedIndex == 0)
				btnAddEMail.Enabled = true;
			else
				btnAddEMail.Enabled = false;

			lvNotification.Items.Clear();
			FillNotificationList(cmbNotificationType.SelectedIndex + 1);
		}

		private void lvNotification_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetFormLayout();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Each selected item's dataset row is found with the key the add handlers use: (type,
			// Tag ID, alert ID) for roles and users, and the ID alone for e-mails.
			foreach (ListViewItem lv in lvNotification.SelectedItems)
			{
				lvNotification.Items.Remove(lv);
				if (lv.SubItems[1].Text == ROLE)
				{
					AlertForEdit.refAlertConfigurationRoleRow AR;

					AR = (this.alertForEdit.refAlertConfigurationRole.FindByAlertConfigurationRoleNotificationTypeRoleIDAlertConfigurationID(
							(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(lv.Tag), this.alertID));

					this.alertForEdit.refAlertConfigurationRole.RemoverefAlertConfigurationRoleRow(AR);
				}
				else if (lv.SubItems[1].Text == USER)
				{
					AlertForEdit.refAlertConfigurationUserRow AU;

					AU = (this.alertForEdit.refAlertConfigurationUser.FindByAlertConfigurationUserNotificationTypeUserIDAlertConfigurationID(
							(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(lv.Tag), this.alertID));

					this.alertForEdit.refAlertConfigurationUser.RemoverefAlertConfigurationUserRow(AU);
				}
				else if (lv.SubItems[1].Text == EMAIL)
				{
					AlertForEdit.tblAlertConfigurationEmailRow email;

					email = this.alertForEdit.tblAlertConfigurationEmail.FindByAlertConfigurationEmailID(Convert.ToInt32(lv.Tag));

					this.alertForEdit.tblAlertConfigurationEmail.RemovetblAlertConfigurationEmailRow(email);
				}
			}

			this.PropPage.Dirty = true;

			SetFormLayout();
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			// Deletes the dataset row behind every listed item; since the list only shows the
			// current type, rows of other types are kept.
			foreach (ListViewItem lv in lvNotification.Items)
			{
				if (lv.SubItems[1].Text == ROLE)
				{
					AlertForEdit.refAlertConfigurationRoleRow AR;

					AR = (this.alertForEdit.refAlertConfigurationRole.FindByAlertConfigurationRoleNotificationTypeRoleIDAlertConfigurationID(
							(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(lv.Tag), this.alertID));

					this.alertForEdit.refAlertConfigurationRole.RemoverefAlertConfigurationRoleRow(AR);
				}
				else if (lv.SubItems[1].Text == USER)
				{
					AlertForEdit.refAlertConfigurationUserRow AU;

					AU = (this.alertForEdit.refAlertConfigurationUser.FindByAlertConfigurationUserNotificationTypeUserIDAlertConfigurationID(
							(cmbNotificationType.SelectedIndex + 1), Convert.ToInt32(lv.Tag), this.alertID));

					this.alertForEdit.refAlertConfigurationUser.RemoverefAlertConfigurationUserRow(AU);
				}
				else if (lv.SubItems[1].Text == EMAIL)
				{
					AlertForEdit.tblAlertConfigurationEmailRow email;

					email = this.alertForEdit.tblAlertConfigurationEmail.FindByAlertConfigurationEmailID(Convert.ToInt32(lv.Tag));

					this.alertForEdit.tblAlertConfigurationEmail.RemovetblAlertConfigurationEmailRow(email);
				}
			}

			// The items are cleared only after the loop, because the loop reads each item's Tag
			// and Type text.
			this.lvNotification.Items.Clear();

			this.PropPage.Dirty = true;

			SetFormLayout();
		}

		private void btnAddEMail_Click(object sender, EventArgs e)
		{
			// Unlike the role and user handlers, no dataset rows are written here after the
			// dialog; only the count change sets Dirty.
			int originalCount = this.lvNotification.Items.Count;

			AddNewEmailForm email = new AddNewEmailForm(this.alertForEdit, this);
			DialogResult result = email.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				if (originalCount != this.lvNotification.Items.Count)
					this.PropPage.Dirty = true;

				SetFormLayout();
			}
		}
		#endregion
	}
}
