/*
 * A dialog for pairing users from the configured authentication provider with Sage 200 users that
 * are not yet linked. The left list shows the merged result of provider users and their status,
 * and the right list shows unlinked Sage 200 users. Every link, unlink, sort and refresh goes
 * through a LinkUsersFormCoordinator, which raises OnUserListsChanged; UserListChanged then
 * rebuilds both ListViews from the coordinator's lists. Pressing OK checks a concurrency lock,
 * asks for confirmation and then commits; any other way of closing leaves DialogResult at Cancel
 * and prompts before discarding changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using Sage.Common.Utilities;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.Controls;
using CalbeLor.Admin.Common.ViewModel;
using CalbeLorAdmin.Licensing;
using System.ServiceModel.Security;


namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Screen to link or unlink 200 Windows users with Identity users
    /// </summary>
    public class LinkUsersForm : SAABaseForm
    {
        /// <summary>
        /// Provider name read from the client settings, used to replace the designer's "Windows"
        /// wording in the captions and prompts set in the constructor and in
        /// existingUserListView_Click.
        /// </summary>
        private string _provider = ConfigurationHelper.ClientAppSettings["AuthenticationProvider"];

        public LinkUsersForm()
        {
            InitializeComponent();

            resIDNameColumnHeader.Text = $"{this._provider} User";

            this.titleDescriptionLabel.Text =
                $"This screen allows you to link {this._provider} users with Unlinked Users in Sage 200. Only {this._provider} users in Sage 200 groups " +
                $"can log into Sage 200.";

            this.actionLabel.Text = $"Step 1: Select a user from the {this._provider} user list to start creating a link";

            this.resultGroupBox.Text = $"Sage 200 {this._provider} Users belonging to the selected {this._provider} Groups";

            this.label3.Text = $"LINKED - means that a {this._provider} User will be linked to an existing Sage 200 User.";

            this.label4.Text = $"NEW - means that a new Sage 200 User will be created for a {this._provider} User.";

            // Each sortable column's Tag holds the coordinator's sort key and the column's last
            // sort order; the column-click handlers flip that order before sorting.
            this.resUserNumberColumnHeader.Tag = new KeyValuePair<string, SortOrder>("UserNumber", SortOrder.None);
            this.resStatusColumnHeader.Tag = new KeyValuePair<string, SortOrder>("Status", SortOrder.Ascending);
            this.resSystemNameColumnHeader.Tag = new KeyValuePair<string, SortOrder>("SystemName", SortOrder.None);
            this.resIDNameColumnHeader.Tag = new KeyValuePair<string, SortOrder>("IdentityUserName", SortOrder.None);

            this.userNumberColumnHeader.Tag = new KeyValuePair<string, SortOrder>("UserNumber", SortOrder.None);
            this.logonNameColumnHeader.Tag = new KeyValuePair<string, SortOrder>("SystemName", SortOrder.Descending);

            // The coordinator is subscribed to before the initial sorts so that any list change
            // those sorts raise reaches UserListChanged.
            this.Coordinator = new LinkUsersFormCoordinator(base.Owner);

            this.Coordinator.OnUserListsChanged += new EventHandler<EventArgs>(UserListChanged);

            // A click on a column turns Ascending into Descending and anything else into
            // Ascending, so these calls sort Status descending (its tag starts Ascending) and
            // System Name ascending (its tag starts Descending). The display index is used as the
            // column index, which matches only while columns keep their designer order.
            this.resultsListView_ColumnClick(this, new ColumnClickEventArgs(this.resStatusColumnHeader.DisplayIndex));
            this.existingUserListView_ColumnClick(this, new ColumnClickEventArgs(this.logonNameColumnHeader.DisplayIndex));

            // Cancel here is the marker that UserWizardForm_FormClosing uses to mean "closing
            // without saving"; only okButton_Click replaces it.
            base.DialogResult = DialogResult.Cancel;
        }
        #region Properties

        /// <summary>
        /// Holds the user lists and the link state; the form keeps no copy of its own beyond the
        /// ListView items.
        /// </summary>
        private LinkUsersFormCoordinator Coordinator { get; set; }

        /// <summary>
        /// Returns true/false depending on if there are users that
        /// are yet to be assigned
        /// </summary>
        public bool HasUnassignedUsers
        {
            get
            {
                return this.Coordinator.HasUnassignedUsers;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Rebuilds both views from scratch, so the item order follows the coordinator's current
        /// sort and any selection is lost.
        /// </summary>
        private void UserListChanged(object sender, EventArgs e)
        {
            this.resultsListView.Items.Clear();
            this.Coordinator.MergedUsers.ForEach(i => resultsListView.Items.Add(i));

            this.existingUserListView.Items.Clear();
            this.Coordinator.OrphanedUsers.ForEach(o => existingUserListView.Items.Add(o));
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The lock check comes first. Confirmation and commit happen only while no one else has
        /// changed the data. A non-empty update message needs Yes before Update runs; answering No
        /// leaves the form open. An empty message closes with OK and no Update call.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.Coordinator.ValidateOpLockOK())
            {

                MessageBoxIcon msgboxIcon = MessageBoxIcon.Information;
                string message = this.Coordinator.GetUpdateMessage(ref msgboxIcon);

                if (!string.IsNullOrEmpty(message))
                {
                    if (MessageBox.Show(message, "Confirm", MessageBoxButtons.YesNo, msgboxIcon) == DialogResult.Yes)
                    {
                        try
                        {
                            // If the save is refused for lack of access, the dialog still closes,
                            // with Abort instead of OK, which also skips the closing prompt.
                            this.Coordinator.Update();

                            base.DialogResult = DialogResult.OK;
                        }
                        catch (SecurityAccessDeniedException)
                        {
                            base.DialogResult = DialogResult.Abort;
                        }

                        this.Close();
                    }
                }
                else
                {
                    base.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                // Lock failed: the user's pending links are thrown away and the lists are
                // reloaded.
                MessageBox.Show(
                    "The user information has been updated by another user. Your changes will be lost and the new data will be reloaded.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The handler is detached while RefreshUsers runs, so the refresh does not repaint
                // the views itself. The views are refilled only through the sorts below, and only
                // if those sorts raise the event.
                this.Coordinator.OnUserListsChanged -= new EventHandler<EventArgs>(UserListChanged);
                this.Coordinator.RefreshUsers();
                this.Coordinator.OnUserListsChanged += new EventHandler<EventArgs>(UserListChanged);


                // These re-sorts flip each stored order again. After the constructor's sorts,
                // Status goes from Descending to Ascending and System Name from Ascending to
                // Descending.
                this.resultsListView_ColumnClick(this, new ColumnClickEventArgs(this.resStatusColumnHeader.DisplayIndex));
                this.existingUserListView_ColumnClick(this, new ColumnClickEventArgs(this.logonNameColumnHeader.DisplayIndex));
            }
        }

        /// <summary>
        /// Runs for the Cancel button, Escape and the window's close box. OK and Abort results
        /// close without asking; choosing No here sets e.Cancel and keeps the form open.
        /// </summary>
        private void UserWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (base.DialogResult == DialogResult.Cancel)
            {
                e.Cancel = MessageBox.Show("Closing this form will cause your changes to be lost.\r\n\r\nAre you sure you wish to do this?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No;
            }
        }

        /// <summary>
        /// Linking needs one row selected in each list; both lists allow only a single selection,
        /// so index 0 is the whole selection.
        /// </summary>
        private void existingUserListView_Click(object sender, EventArgs e)
        {
            if (this.resultsListView.SelectedItems.Count > 0 && this.existingUserListView.SelectedItems.Count > 0)
            {
                UserLinkDetail merge = this.resultsListView.SelectedItems[0].Tag as UserLinkDetail;

                // The system name is taken from the merged row's Tag before linking. If the Tag is
                // not a UserLinkDetail, the message is shown without a name.
                string sageUserName = string.Empty;

                if (merge != null)
                {
                    sageUserName = merge.SystemName;
                }

                this.Coordinator.LinkUsers(this.resultsListView.SelectedItems[0], this.existingUserListView.SelectedItems[0]);

                this.actionLabel.Text = $"{sageUserName} was linked, select a {this._provider} user from the list to start linking another user.";
            }
        }
        
        /// <summary>
        /// UnlinkButton_Click
        /// 
        /// Event handler for the Unlink Button - unlinks the user selected in the results list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unlinkButton_Click(object sender, EventArgs e)
        {
            // With nothing selected in the results list the click does nothing; the button itself
            // is enabled by resultsListView_Click.
            if (this.resultsListView.SelectedItems.Count > 0)
            {
                this.Coordinator.UnlinkUser(this.resultsListView.SelectedItems[0]);
            }
        }
        
        private void resultsListView_Click(object sender, EventArgs e)
        {
            if (this.resultsListView.SelectedItems.Count > 0)
            {
                // Starts the second step of linking: the next click in the unlinked list completes
                // the link.
                this.actionLabel.Text = "Step 2: Select a user in the Unlinked list to create link.";

                 UserLinkDetail mergeDetail = this.resultsListView.SelectedItems[0].Tag as UserLinkDetail;

                 if (mergeDetail != null)
                 {
                     // Unlink is offered only for rows already Linked. A row whose Tag is not a
                     // UserLinkDetail leaves the button in its previous state.
                     this.unlinkButton.Enabled = mergeDetail.Status == UserStatusEnum.Linked;
                 }
            }
        }

        /// <summary>
        /// Event handler for a column click in the results list. Reverses the stored sort order
        /// of the column and sorts the list by it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void resultsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Uses the same toggle as the constructor's initial sort; see
            // existingUserListView_ColumnClick for the same logic on the other list.
            ColumnHeader sender_column = resultsListView.Columns[e.Column];

            try
            {
                // Throws if the column has no KeyValuePair tag; such columns cannot be sorted, and
                // the catch below hides the failure.
                KeyValuePair<string, SortOrder> keyvp = (KeyValuePair<string, SortOrder>)sender_column.Tag;

                keyvp = new KeyValuePair<string, SortOrder>(keyvp.Key, (keyvp.Value == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending));

                this.Coordinator.SortMergedUsers(keyvp);

                // The new order is stored only after the sort succeeds, so a failed sort leaves
                // the column's order as it was.
                sender_column.Tag = keyvp;
            }
            catch
            {
                // ignore exceptions
            }
        }

        /// <summary>
        /// Event handler for a column click in the unlinked users list. Reverses the stored sort order
        /// of the column and sorts the list by it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void existingUserListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader sender_column = existingUserListView.Columns[e.Column];

            try
            {
                KeyValuePair<string, SortOrder> keyvp = (KeyValuePair<string, SortOrder>)sender_column.Tag;
                keyvp = new KeyValuePair<string, SortOrder>(keyvp.Key, (keyvp.Value == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending));

                // Sorts the coordinator's unlinked list; the view updates only through
                // OnUserListsChanged.
                this.Coordinator.SortOrphanedUsers(keyvp);

                sender_column.Tag = keyvp;
            }
            catch
            {
                // ignore exceptions
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardPanel = new System.Windows.Forms.Panel();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.dataPanel = new System.Windows.Forms.Panel();
            this.endResultPanel = new System.Windows.Forms.Panel();
            this.resultGroupBox = new System.Windows.Forms.GroupBox();
            this.newUserPanel = new System.Windows.Forms.Panel();
            this.resultsListView = new System.Windows.Forms.ListView();
            this.resIDNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resUserNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resSystemNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resStatusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.existingUsersPanel = new System.Windows.Forms.Panel();
            this.sageIDGroupBox = new System.Windows.Forms.GroupBox();
            this.existingUserPanel = new System.Windows.Forms.Panel();
            this.existingUserListView = new System.Windows.Forms.ListView();
            this.userNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.logonNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.actionLabel = new System.Windows.Forms.Label();
            this.linkPanel = new System.Windows.Forms.Panel();
            this.unlinkButton = new System.Windows.Forms.Button();
            this.textPanel = new System.Windows.Forms.Panel();
            this.titleDescriptionLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.wizardPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.dataPanel.SuspendLayout();
            this.endResultPanel.SuspendLayout();
            this.resultGroupBox.SuspendLayout();
            this.newUserPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.existingUsersPanel.SuspendLayout();
            this.sageIDGroupBox.SuspendLayout();
            this.existingUserPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.linkPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPanel
            // 
            this.wizardPanel.Controls.Add(this.gridPanel);
            this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel.Name = "wizardPanel";
            this.wizardPanel.Size = new System.Drawing.Size(784, 430);
            this.wizardPanel.TabIndex = 0;
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.dataPanel);
            this.gridPanel.Controls.Add(this.linkPanel);
            this.gridPanel.Controls.Add(this.textPanel);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(784, 430);
            this.gridPanel.TabIndex = 1;
            // 
            // dataPanel
            // 
            this.dataPanel.Controls.Add(this.endResultPanel);
            this.dataPanel.Controls.Add(this.existingUsersPanel);
            this.dataPanel.Controls.Add(this.panel6);
            this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataPanel.Location = new System.Drawing.Point(0, 76);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(784, 324);
            this.dataPanel.TabIndex = 0;
            // 
            // endResultPanel
            // 
            this.endResultPanel.Controls.Add(this.resultGroupBox);
            this.endResultPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.endResultPanel.Location = new System.Drawing.Point(0, 50);
            this.endResultPanel.Margin = new System.Windows.Forms.Padding(5);
            this.endResultPanel.Name = "endResultPanel";
            this.endResultPanel.Padding = new System.Windows.Forms.Padding(5);
            this.endResultPanel.Size = new System.Drawing.Size(499, 274);
            this.endResultPanel.TabIndex = 3;
            // 
            // resultGroupBox
            // 
            this.resultGroupBox.Controls.Add(this.newUserPanel);
            this.resultGroupBox.Controls.Add(this.panel2);
            this.resultGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultGroupBox.Location = new System.Drawing.Point(5, 5);
            this.resultGroupBox.Name = "resultGroupBox";
            this.resultGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.resultGroupBox.Size = new System.Drawing.Size(489, 264);
            this.resultGroupBox.TabIndex = 2;
            this.resultGroupBox.TabStop = false;
            this.resultGroupBox.Text = "Sage 200 Windows Users belonging to the selected Windows Groups";
            // 
            // newUserPanel
            // 
            this.newUserPanel.Controls.Add(this.resultsListView);
            this.newUserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newUserPanel.Location = new System.Drawing.Point(5, 18);
            this.newUserPanel.Name = "newUserPanel";
            this.newUserPanel.Size = new System.Drawing.Size(479, 183);
            this.newUserPanel.TabIndex = 2;
            // 
            // resultsListView
            // 
            this.resultsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.resIDNameColumnHeader,
            this.resUserNumberColumnHeader,
            this.resSystemNameColumnHeader,
            this.resStatusColumnHeader});
            this.resultsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsListView.FullRowSelect = true;
            this.resultsListView.HideSelection = false;
            this.resultsListView.Location = new System.Drawing.Point(0, 0);
            this.resultsListView.MultiSelect = false;
            this.resultsListView.Name = "resultsListView";
            this.resultsListView.Size = new System.Drawing.Size(479, 183);
            this.resultsListView.TabIndex = 1;
            this.resultsListView.UseCompatibleStateImageBehavior = false;
            this.resultsListView.View = System.Windows.Forms.View.Details;
            this.resultsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.resultsListView_ColumnClick);
            this.resultsListView.Click += new System.EventHandler(this.resultsListView_Click);
            // 
            // resIDNameColumnHeader
            // 
            this.resIDNameColumnHeader.Text = "Windows User";
            this.resIDNameColumnHeader.Width = 130;
            // 
            // resUserNumberColumnHeader
            // 
            this.resUserNumberColumnHeader.Text = "User Number";
            this.resUserNumberColumnHeader.Width = 80;
            // 
            // resSystemNameColumnHeader
            // 
            this.resSystemNameColumnHeader.Text = "System Name";
            this.resSystemNameColumnHeader.Width = 168;
            // 
            // resStatusColumnHeader
            // 
            this.resStatusColumnHeader.Text = "Status";
            this.resStatusColumnHeader.Width = 80;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(5, 201);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(479, 58);
            this.panel2.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(370, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "NEW - means that a new Sage 200 User will be created for a Windows User.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(393, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "LINKED - means that a Windows User will be linked to an existing Sage 200 User.";
            // 
            // existingUsersPanel
            // 
            this.existingUsersPanel.Controls.Add(this.sageIDGroupBox);
            this.existingUsersPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.existingUsersPanel.Location = new System.Drawing.Point(499, 50);
            this.existingUsersPanel.Name = "existingUsersPanel";
            this.existingUsersPanel.Padding = new System.Windows.Forms.Padding(5);
            this.existingUsersPanel.Size = new System.Drawing.Size(285, 274);
            this.existingUsersPanel.TabIndex = 4;
            // 
            // sageIDGroupBox
            // 
            this.sageIDGroupBox.Controls.Add(this.existingUserPanel);
            this.sageIDGroupBox.Controls.Add(this.panel3);
            this.sageIDGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sageIDGroupBox.Location = new System.Drawing.Point(5, 5);
            this.sageIDGroupBox.Name = "sageIDGroupBox";
            this.sageIDGroupBox.Padding = new System.Windows.Forms.Padding(5);
            this.sageIDGroupBox.Size = new System.Drawing.Size(275, 264);
            this.sageIDGroupBox.TabIndex = 5;
            this.sageIDGroupBox.TabStop = false;
            this.sageIDGroupBox.Text = "Unlinked Users in Sage 200";
            // 
            // existingUserPanel
            // 
            this.existingUserPanel.Controls.Add(this.existingUserListView);
            this.existingUserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.existingUserPanel.Location = new System.Drawing.Point(5, 18);
            this.existingUserPanel.Name = "existingUserPanel";
            this.existingUserPanel.Size = new System.Drawing.Size(265, 183);
            this.existingUserPanel.TabIndex = 2;
            // 
            // existingUserListView
            // 
            this.existingUserListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.userNumberColumnHeader,
            this.logonNameColumnHeader});
            this.existingUserListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.existingUserListView.FullRowSelect = true;
            this.existingUserListView.HideSelection = false;
            this.existingUserListView.Location = new System.Drawing.Point(0, 0);
            this.existingUserListView.MultiSelect = false;
            this.existingUserListView.Name = "existingUserListView";
            this.existingUserListView.Size = new System.Drawing.Size(265, 183);
            this.existingUserListView.TabIndex = 1;
            this.existingUserListView.UseCompatibleStateImageBehavior = false;
            this.existingUserListView.View = System.Windows.Forms.View.Details;
            this.existingUserListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.existingUserListView_ColumnClick);
            this.existingUserListView.Click += new System.EventHandler(this.existingUserListView_Click);
            // 
            // userNumberColumnHeader
            // 
            this.userNumberColumnHeader.Text = "User Number";
            this.userNumberColumnHeader.Width = 100;
            // 
            // logonNameColumnHeader
            // 
            this.logonNameColumnHeader.Text = "System Name";
            this.logonNameColumnHeader.Width = 160;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(5, 201);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(265, 58);
            this.panel3.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Location = new System.Drawing.Point(3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(256, 43);
            this.label5.TabIndex = 0;
            this.label5.Text = "Unlinked users will be disabled once this process is complete.";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.panel6.Size = new System.Drawing.Size(784, 50);
            this.panel6.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(5, 8);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(3);
            this.panel4.Size = new System.Drawing.Size(774, 37);
            this.panel4.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.actionLabel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(768, 31);
            this.panel5.TabIndex = 0;
            // 
            // actionLabel
            // 
            this.actionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionLabel.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionLabel.Location = new System.Drawing.Point(0, 0);
            this.actionLabel.Name = "actionLabel";
            this.actionLabel.Size = new System.Drawing.Size(768, 31);
            this.actionLabel.TabIndex = 0;
            this.actionLabel.Text = "Step 1: Select a user from the Windows user list to start creating a link";
            this.actionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkPanel
            // 
            this.linkPanel.Controls.Add(this.unlinkButton);
            this.linkPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkPanel.Location = new System.Drawing.Point(0, 400);
            this.linkPanel.Name = "linkPanel";
            this.linkPanel.Size = new System.Drawing.Size(784, 30);
            this.linkPanel.TabIndex = 1;
            // 
            // unlinkButton
            // 
            this.unlinkButton.Enabled = false;
            this.unlinkButton.Location = new System.Drawing.Point(5, 3);
            this.unlinkButton.Name = "unlinkButton";
            this.unlinkButton.Size = new System.Drawing.Size(75, 23);
            this.unlinkButton.TabIndex = 0;
            this.unlinkButton.Text = "&Unlink";
            this.unlinkButton.UseVisualStyleBackColor = true;
            this.unlinkButton.Click += new System.EventHandler(this.unlinkButton_Click);
            // 
            // textPanel
            // 
            this.textPanel.BackColor = System.Drawing.Color.White;
            this.textPanel.Controls.Add(this.titleDescriptionLabel);
            this.textPanel.Controls.Add(this.titleLabel);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textPanel.Location = new System.Drawing.Point(0, 0);
            this.textPanel.Margin = new System.Windows.Forms.Padding(0);
            this.textPanel.Name = "textPanel";
            this.textPanel.Size = new System.Drawing.Size(784, 76);
            this.textPanel.TabIndex = 2;
            // 
            // titleDescriptionLabel
            // 
            this.titleDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleDescriptionLabel.Location = new System.Drawing.Point(85, 45);
            this.titleDescriptionLabel.Name = "titleDescriptionLabel";
            this.titleDescriptionLabel.Size = new System.Drawing.Size(689, 28);
            this.titleDescriptionLabel.TabIndex = 3;
            this.titleDescriptionLabel.Text = "This screen allows you to link Windows users with Unlinked Users in Sage 200. Onl" +
    "y Windows users in Sage 200 groups can log into Sage 200.\r\n";
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.Color.Transparent;
            this.titleLabel.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.titleLabel.Location = new System.Drawing.Point(9, 2);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(759, 40);
            this.titleLabel.TabIndex = 2;
            this.titleLabel.Text = "Manage User Lists";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 430);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(784, 32);
            this.buttonPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(623, 4);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(704, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // LinkUsersForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.wizardPanel);
            this.Controls.Add(this.buttonPanel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "LinkUsersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage User Lists";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserWizardForm_FormClosing);
            this.wizardPanel.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            this.dataPanel.ResumeLayout(false);
            this.endResultPanel.ResumeLayout(false);
            this.resultGroupBox.ResumeLayout(false);
            this.newUserPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.existingUsersPanel.ResumeLayout(false);
            this.sageIDGroupBox.ResumeLayout(false);
            this.existingUserPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.linkPanel.ResumeLayout(false);
            this.textPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Designer-created controls. Captions set here in InitializeComponent are overwritten by
        /// the constructor wherever they name the provider.
        /// </summary>
        private IContainer components;
        private Panel wizardPanel;
        private Panel buttonPanel;
        private Button cancelButton;
        private Button okButton;
        private Panel gridPanel;
        private Panel dataPanel;
        private Panel endResultPanel;
        private GroupBox resultGroupBox;
        private ListView resultsListView;
        private ColumnHeader resIDNameColumnHeader;
        private ColumnHeader resUserNumberColumnHeader;
        private ColumnHeader resSystemNameColumnHeader;
        private ColumnHeader resStatusColumnHeader;
        private Panel existingUsersPanel;
        private System.Windows.Forms.GroupBox sageIDGroupBox;
        private ListView existingUserListView;
        private ColumnHeader userNumberColumnHeader;
        private ColumnHeader logonNameColumnHeader;
        private Panel linkPanel;
        private System.Windows.Forms.Button unlinkButton;
        private System.Windows.Forms.Panel textPanel;
        private System.Windows.Forms.Panel newUserPanel;
        private Panel panel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel existingUserPanel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label titleDescriptionLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label actionLabel;
        private Panel panel6;

        #endregion
    }
}
