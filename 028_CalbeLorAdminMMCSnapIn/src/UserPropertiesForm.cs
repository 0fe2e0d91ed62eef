/*
 * Lets an administrator edit one user's account flags (enabled, web user, can edit roles, can edit
 * workspaces, email notifications) inside a property page. The constructor caches the enabled and
 * web-user flags from the user row, OnLoad copies the row into the controls, and each checkbox
 * handler marks the page dirty. OnOK and OnApply run UpdateUserDetails, which sends the changes
 * one service call at a time and passes the lock value from each call into the next. Only when
 * none of them reports true does UpdateList refresh the result node's icon and columns and clear
 * the dirty flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Microsoft.ManagementConsole;

using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
	public class UserPropertiesForm : CalbeLorAdmin.Controls.SAABaseForm
	{
		/// <summary>
		/// Used only by the last two checkbox handlers to log exceptions they catch.
		/// </summary>
		private static readonly Sage.Common.Logging.ILogger _logger
			= Sage.Common.Logging.LoggingManager.GetLoggerForCurrentType();

		#region Fields

		public UserPropertiesPropertyPage PropPage;
		private UsersMMCListView ListView;
		private UserForEdit user;
		private ResultNode resultNode;
		/// <summary>
		/// Mirrors the enabled checkbox in reverse and is kept in step by its handler, so
		/// CheckAccountStatus picks the icon from it.
		/// </summary>
		private bool isDisabled;
		private bool isWebUser;
		private bool isAPIUser;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Reads the first row of the edited user table, so it needs that table to hold at least
		/// one row.
		/// </summary>
		private UserForEdit.tblUserRow User { get { return user.tblUser[0]; } }

		#endregion Properties

		#region Constructers

		public UserPropertiesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public UserPropertiesForm(UserForEdit u, UserPropertiesPropertyPage pp, UsersMMCListView lv, ResultNode rn)
		{
			InitializeComponent();
			this.ListView = lv;
			this.PropPage = pp;
			this.user = u;
			this.resultNode = rn;
			// With no user given, the three flags keep their default of false.
			if (user != null)
			{
				this.isDisabled = (User.Disabled != 0);
				this.isWebUser = (User.UserIsWebUser != 0);
				this.isAPIUser = (User.IsAPIUser != 0);
				this.isDisabled = (User.Disabled == 0 ? false : true);
			}
		}

		#endregion Constructers

		#region Methods

		public void CheckAccountStatus()
		{
			if (isDisabled)
			{
				this.pictureBox1.Image = txtres.UserDisabled_32.ToBitmap();
			}
			// The box starts unchecked, so for an enabled user this assignment raises
			// CheckedChanged, whose handler puts up the user or admin icon.
			this.chbUserEnabled.Checked = !this.isDisabled;
			if (user.tblUser[0].IsUserStatLastLogonTimeNull())
				this.lblLastLogonTimeDate.Text = string.Empty;
			else
				this.lblLastLogonTimeDate.Text = user.tblUser[0].UserStatLastLogonTime.ToString(new CultureInfo("en-GB"));
			this.chbCanEditRoles.Checked = (User.UserCanEditRoles == 1);
			this.cbCanEditWorkspaces.Checked = (User.UserCanEditWorkspaces == 1);
			this.cbReceiveNotificationsByEmail.Checked = (User.ReceiveEmailNotifications == 1);
			// System accounts get the whole form disabled, so none of their flags can be changed
			// here.
			if (User.IsSystemAccount)
			{
				this.Enabled = false;
			}
			this.chbWebUser.Checked = this.isWebUser;
		}

		public void UpdateList(ResultNode rn)
		{
			rn.ImageIndex = (int)IconEnumeration.User;
			if (!this.chbUserEnabled.Checked)
			{
				rn.ImageIndex = (int)IconEnumeration.UserDisabled;
			}
			else
			{
				// A disabled user always shows the disabled icon; the admin icon is used only when
				// the account is enabled.
				if (User.IsAdministrator == 1)
					rn.ImageIndex = (int)IconEnumeration.AdminUser;
			}

			// Column 4 holds the status text, column 0 the numeric user ID, which Convert.ToInt32
			// parses to find the list row.
			rn.SubItemDisplayNames[4] = this.chbUserEnabled.Checked ? "Enabled" : "Disabled";
			int currUserID = Convert.ToInt32(rn.SubItemDisplayNames[0]);
			UserList.tblUserRow listRow = this.ListView.Users.tblUser.FindByUserID(currUserID);
			this.ListView.RefreshContextMenuForSelectedNode();
			// Copies the new lock into the list's row for the same user so it matches the edited
			// row.
			listRow.OpLock = this.User.OpLock;
			rn.SubItemDisplayNames[5] = this.chbWebUser.Checked ? "Yes" : "No";
		}

		/// <summary>
		/// Returns true as soon as any service call returns true, leaving the remaining changes
		/// unsent; false means every step finished.
		/// </summary>
		public bool UpdateUserDetails()
		{
			CalbeLorAdmin.DBSchema.LockingInfo li = null;
			string errorString = string.Empty;
			if (this.chbUserEnabled.Checked)
			{
				if (SrvcAcc.UserEnable(this, this.User.UserID, this.User.OpLock, out li)) return true;
			}
			else
			{
				// A non-empty APISiteID parameter is passed to UserDisable as the login-form flag.
				bool loggedInViaLoginForm = !string.IsNullOrEmpty(ParametersHolder.Current["APISiteID"]);
				if (SrvcAcc.UserDisable(this, this.User.UserID, this.User.OpLock, loggedInViaLoginForm, out li)) return true;
			}
			// Carries the lock from the enable or disable call forward so the web-user call does
			// not use a stale value.
			this.User.OpLock = li.OpLock;
			if (this.chbWebUser.Checked)
			{
				// When this call returns true, any error text is shown, the web-user box and flag
				// are cleared, and the method stops.
				if (SrvcAcc.UserIsWebUser(this, this.User.UserID, this.User.OpLock, out li, out errorString))
				{
					if (!string.IsNullOrEmpty(errorString))
					{
						ConMsgBox.Error(errorString, "Error", this.PropPage.ParentSheet);
					}
					this.chbWebUser.Checked = false;
					this.isWebUser = false;
					return true;
				}
			}
			else if (SrvcAcc.UserIsNotWebUser(this, this.User.UserID, this.User.OpLock, out li)) return true;

			this.User.OpLock = li.OpLock;
			UserForEdit.tblUserRow tmp = this.user.tblUser.FindByUserID(this.User.UserID);
			// Each flag is sent only when the checkbox differs from the row. For example, row 0
			// and box checked gives 1, so the call is made and the row is set to 1; if they match,
			// li still holds the previous lock and the reassignment below changes nothing.
			int canEditRoles = (this.chbCanEditRoles.Checked ? 1 : 0);
			if (this.User.UserCanEditRoles != canEditRoles)
			{
				if (SrvcAcc.UserChangeCanEditRolesFlag(this, this.User.UserID, canEditRoles, this.User.OpLock, out li)) return true;
				this.User.UserCanEditRoles = canEditRoles;
			}
			this.User.OpLock = li.OpLock;
			int canEditWorkspaces = (this.cbCanEditWorkspaces.Checked ? 1 : 0);
			if (this.User.UserCanEditWorkspaces != canEditWorkspaces)
			{
				if (SrvcAcc.UserChangeCanEditWorkspacesFlag(this, this.User.UserID, canEditWorkspaces, this.User.OpLock, out li)) return true;
				this.User.UserCanEditWorkspaces = canEditWorkspaces;
			}
			this.User.OpLock = li.OpLock;
			short receiveNotificationsByEmail = (short)(this.cbReceiveNotificationsByEmail.Checked ? 1 : 0);
			if (this.User.ReceiveEmailNotifications != receiveNotificationsByEmail)
			{
				if (SrvcAcc.UserReceiveEmailNotificationsFlag(this, this.User.UserID, receiveNotificationsByEmail, this.User.OpLock, out li)) return true;
				this.User.ReceiveEmailNotifications = receiveNotificationsByEmail;
			}

			this.User.OpLock = li.OpLock;

			return false;
		}

		public bool OnOK(ResultNode rn)
		{

			// With nothing changed, no service call is made and false is returned.
			if (!this.PropPage.Dirty)
			{


				return false;
			}

			// On a true result the page stays dirty and the list is not refreshed.
			if (this.UpdateUserDetails())
			{
				return true;
			}
			this.UpdateList(rn);
			this.PropPage.Dirty = false;
			return false;
		}

		public bool OnApply(ResultNode rn)
		{
			if (!this.PropPage.Dirty)
			{
				return false;
			}

			if (this.UpdateUserDetails())
			{
				return true;
			}

			this.UpdateList(rn);

			this.PropPage.Dirty = false;

			return false;
		}

		#endregion Methods

		#region EventHandlers

		protected override void OnLoad(EventArgs e)
		{
			this.CheckAccountStatus();
			this.lblLastLogonTime.Focus();
		}

		private void chbUserEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Dirty is set only once the page reports Initialized; any exception here is
				// silently dropped.
				if (this.PropPage.Initialized)
				{
					this.PropPage.Dirty = true;
				}
			}
			catch
			{
			}

			// The icon choice matches UpdateList: disabled wins, then admin, otherwise the plain
			// user icon.
			Bitmap bmp = txtres.User_32.ToBitmap();
			isDisabled = false;
			if (!this.chbUserEnabled.Checked)
			{
				bmp = txtres.UserDisabled_32.ToBitmap();
				isDisabled = true;
			}
			else
			{
				if (this.User.IsAdministrator == 1)
					bmp = txtres.Admin_32.ToBitmap();
			}

			this.pictureBox1.Image = bmp;
		}

		private void chbWebUser_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.PropPage.Initialized)
				{
					this.PropPage.Dirty = true;
				}
			}
			catch
			{
			}

			if (this.chbWebUser.Checked)
				this.isWebUser = true;
			else
				this.isWebUser = false;

		}

		private void chbCanEditRoles_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.PropPage.Initialized)
				{
					this.PropPage.Dirty = true;
				}
			}
			catch
			{
			}
		}

		private void cbCanEditWorkspaces_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same dirty marking as the other handlers, but exceptions are logged instead of
				// dropped.
				if (this.PropPage.Initialized)
				{
					this.PropPage.Dirty = true;
				}
			}
			catch (Exception ex)
			{
				_logger.UnhandledException(ex);
			}
		}

		private void cbReceiveNotificationsByEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.PropPage.Initialized)
				{
					this.PropPage.Dirty = true;
				}
			}
			catch (Exception ex)
			{
				_logger.UnhandledException(ex);
			}
		}
		#endregion EventHandlers

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPropertiesForm));
			this.chbUserEnabled = new System.Windows.Forms.CheckBox();
			this.lblLastLogonTimeDate = new System.Windows.Forms.Label();
			this.lblLastLogonTime = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chbWebUser = new System.Windows.Forms.CheckBox();
			this.cbReceiveNotificationsByEmail = new System.Windows.Forms.CheckBox();
			this.cbCanEditWorkspaces = new System.Windows.Forms.CheckBox();
			this.chbCanEditRoles = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chbUserEnabled
			// 
			this.chbUserEnabled.AutoSize = true;
			this.chbUserEnabled.Location = new System.Drawing.Point(12, 72);
			this.chbUserEnabled.Margin = new System.Windows.Forms.Padding(6);
			this.chbUserEnabled.Name = "chbUserEnabled";
			this.chbUserEnabled.Size = new System.Drawing.Size(90, 17);
			this.chbUserEnabled.TabIndex = 4;
			this.chbUserEnabled.Text = "User &Enabled";
			this.chbUserEnabled.UseVisualStyleBackColor = true;
			this.chbUserEnabled.CheckedChanged += new System.EventHandler(this.chbUserEnabled_CheckedChanged);
			// 
			// lblLastLogonTimeDate
			// 
			this.lblLastLogonTimeDate.AutoSize = true;
			this.lblLastLogonTimeDate.Location = new System.Drawing.Point(144, 47);
			this.lblLastLogonTimeDate.Name = "lblLastLogonTimeDate";
			this.lblLastLogonTimeDate.Size = new System.Drawing.Size(73, 13);
			this.lblLastLogonTimeDate.TabIndex = 3;
			this.lblLastLogonTimeDate.Text = "<12.12.2006>";
			// 
			// lblLastLogonTime
			// 
			this.lblLastLogonTime.AutoSize = true;
			this.lblLastLogonTime.Location = new System.Drawing.Point(9, 47);
			this.lblLastLogonTime.Margin = new System.Windows.Forms.Padding(6);
			this.lblLastLogonTime.Name = "lblLastLogonTime";
			this.lblLastLogonTime.Size = new System.Drawing.Size(89, 13);
			this.lblLastLogonTime.TabIndex = 2;
			this.lblLastLogonTime.Text = "Last Logon Time:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(53, 24);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(70, 13);
			this.lblUserName.TabIndex = 0;
			this.lblUserName.Text = "<User name>";
			this.lblUserName.UseMnemonic = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chbWebUser);
			this.groupBox1.Controls.Add(this.cbReceiveNotificationsByEmail);
			this.groupBox1.Controls.Add(this.cbCanEditWorkspaces);
			this.groupBox1.Controls.Add(this.chbCanEditRoles);
			this.groupBox1.Controls.Add(this.lblLastLogonTimeDate);
			this.groupBox1.Controls.Add(this.lblLastLogonTime);
			this.groupBox1.Controls.Add(this.chbUserEnabled);
			this.groupBox1.Location = new System.Drawing.Point(12, 56);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(321, 305);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Properties";
			// 
			// chbWebUser
			// 
			this.chbWebUser.AutoSize = true;
			this.chbWebUser.Location = new System.Drawing.Point(12, 212);
			this.chbWebUser.Margin = new System.Windows.Forms.Padding(6);
			this.chbWebUser.Name = "chbWebUser";
			this.chbWebUser.Size = new System.Drawing.Size(85, 17);
			this.chbWebUser.TabIndex = 10;
			this.chbWebUser.Text = "Is &Web User";
			this.chbWebUser.UseVisualStyleBackColor = true;
			this.chbWebUser.CheckedChanged += new System.EventHandler(this.chbWebUser_CheckedChanged);
			// 
			// cbReceiveNotificationsByEmail
			// 
			this.cbReceiveNotificationsByEmail.AutoSize = true;
			this.cbReceiveNotificationsByEmail.Location = new System.Drawing.Point(12, 184);
			this.cbReceiveNotificationsByEmail.Name = "cbReceiveNotificationsByEmail";
			this.cbReceiveNotificationsByEmail.Size = new System.Drawing.Size(169, 17);
			this.cbReceiveNotificationsByEmail.TabIndex = 8;
			this.cbReceiveNotificationsByEmail.Text = "&Receive Notifications by Email";
			this.cbReceiveNotificationsByEmail.UseVisualStyleBackColor = true;
			this.cbReceiveNotificationsByEmail.CheckedChanged += new System.EventHandler(this.cbReceiveNotificationsByEmail_CheckedChanged);
			// 
			// cbCanEditWorkspaces
			// 
			this.cbCanEditWorkspaces.AutoSize = true;
			this.cbCanEditWorkspaces.Location = new System.Drawing.Point(12, 128);
			this.cbCanEditWorkspaces.Margin = new System.Windows.Forms.Padding(6);
			this.cbCanEditWorkspaces.Name = "cbCanEditWorkspaces";
			this.cbCanEditWorkspaces.Size = new System.Drawing.Size(129, 17);
			this.cbCanEditWorkspaces.TabIndex = 6;
			this.cbCanEditWorkspaces.Text = "Can Edit &Workspaces";
			this.cbCanEditWorkspaces.UseVisualStyleBackColor = true;
			this.cbCanEditWorkspaces.CheckedChanged += new System.EventHandler(this.cbCanEditWorkspaces_CheckedChanged);
			// 
			// chbCanEditRoles
			// 
			this.chbCanEditRoles.AutoSize = true;
			this.chbCanEditRoles.Location = new System.Drawing.Point(12, 100);
			this.chbCanEditRoles.Margin = new System.Windows.Forms.Padding(6);
			this.chbCanEditRoles.Name = "chbCanEditRoles";
			this.chbCanEditRoles.Size = new System.Drawing.Size(96, 17);
			this.chbCanEditRoles.TabIndex = 5;
			this.chbCanEditRoles.Text = "Can Edit &Menu";
			this.chbCanEditRoles.UseVisualStyleBackColor = true;
			this.chbCanEditRoles.CheckedChanged += new System.EventHandler(this.chbCanEditRoles_CheckedChanged);
			// 
			// UserPropertiesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(348, 382);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserPropertiesForm";
			this.Padding = new System.Windows.Forms.Padding(12);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit User";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Controls

		private Label lblLastLogonTimeDate;
		private Label lblLastLogonTime;
		private CheckBox chbUserEnabled;
		private PictureBox pictureBox1;
		private GroupBox groupBox1;
		public Label lblUserName;
		private CheckBox chbCanEditRoles;
		private CheckBox cbCanEditWorkspaces;
		private CheckBox cbReceiveNotificationsByEmail;
		private CheckBox chbWebUser;
		private System.ComponentModel.IContainer components; // required by designer
		#endregion	Controls
	}
}
