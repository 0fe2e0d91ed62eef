/*
 * Lets the user pick roles to which a feature group's authorisation is given or from which it is
 * taken away, chosen by the enable flag passed to the constructor. OnLoad fills the available list
 * with every role returned by SrvcAcc.RoleGetList and leaves the assigned list empty. The button
 * overrides move ListViewItems between the two lists, and each item carries its RoleID in Tag. On
 * an OK close, OnFormClosing gathers those Tags and calls either the assign or the unassign
 * service, keeping the dialog open when that call returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class ManageRolesForFeatureGroup : BaseAssignmentForm, IBaseAssignmentInterface
    {
        private int _featureGroupID;
        /// <summary>
        /// True selects assign mode and false selects unassign mode; it drives the headers, the
        /// description and which service is called on close.
        /// </summary>
        private bool _isEnable;

        public int featureGroupID
        {
            get { return _featureGroupID; }
            set { _featureGroupID = value; }
        }
        public bool isEnable
        {
            get { return _isEnable; }
            set { _isEnable = value; }
        }
        public string enableDesc = "Move role to authorise access for all features in group.";
        public string disableDesc = "Move role to unauthorise access for all features in group.";


        /// <summary>
		/// Not for use. Only used by Visual Studio designer.
		/// </summary>
		public ManageRolesForFeatureGroup()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Create an assignment form.
		/// </summary>
		/// <param name="fgID">ID of the feature group</param>
		/// <param name="featureGroupName">Name of the feature group</param>
		/// <param name="enable">True to assign the group to roles, false to unassign it</param>
        public ManageRolesForFeatureGroup(int fgID, string featureGroupName, bool enable)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		
			// Set before load, because OnLoad and FillItemsLists read the flag to build their
			// captions.
			_featureGroupID = fgID;
            _isEnable = enable;
			// Set caption
			this.Text = featureGroupName;

			// Remember the assigned roles
			assignedItems = new List<int>();
		}

        #region Overrides
		/// <summary>
		/// FillItemsLists is implemented explicitly, so it has to be reached through the interface
		/// cast.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			((IBaseAssignmentInterface)this).FillItemsLists();
            // The description is set after the lists are filled, so the lists and the description
            // both follow the same mode.
            if (_isEnable)
            {
                this.lblDesc.Text = "Assign features from group to roles";
            }
            else
            {
                this.lblDesc.Text = "Unassign features from group from roles";
            }
			MakeButtonsContextSensitive();
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Any close other than OK, such as Cancel or the window's close box, sends nothing to
			// the service.
			if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
				return;

            // assign the new items
            base.assignedItems.Clear();
            // The list is rebuilt from whatever sits in the assigned list at close time; for
            // example, roles 3 and 7 shown there give [3, 7].
            foreach (ListViewItem item in base.lvAssignedItems.Items)
            {
                base.assignedItems.Add(Convert.ToInt32(item.Tag));
            }

            if (this.isEnable)
            {
                // A true result sets e.Cancel, which keeps the dialog open with the user's choices
                // intact.
                e.Cancel = (SrvcAcc.RoleUpdateRolesAssignmentForFeatureGroup(this, base.assignedItems, this._featureGroupID));
            }
            else
            {
                e.Cancel = (SrvcAcc.RoleUnassignRolesForFeatureGroup(this, base.assignedItems, this._featureGroupID)); 
            }

		}
        #endregion

        #region IBaseAssignmentInterface Members
		void IBaseAssignmentInterface.UpdateAssignment(Microsoft.ManagementConsole.ResultNode baseNode, Microsoft.ManagementConsole.PropertySheet parent)
		{
		}

		/// <summary>
		/// No current assignments are fetched, so the assigned list starts empty and holds only the
		/// roles this dialog will act on.
		/// </summary>
		void IBaseAssignmentInterface.FillItemsLists()
		{
			// clear the lists
			lvAssignedItems.Clear();
			// ListView.Clear also removes columns, which is why the headers are added again below.
			lvItems.Clear();

            // set assigned headers and captions
            if (this._isEnable)
            {
                lvAssignedItems.Columns.Add("Enable group for");
                lblAssignedItemsDesc.Text = "&Enable Group For: ";
            }
            else
            {
                lvAssignedItems.Columns.Add("Disable Group For");
                lblAssignedItemsDesc.Text = "&Disable Group For:";
            }
			
            // set available header and caption
			lvItems.Columns.Add("Roles");
			lblItemsDesc.Text = "A&vailable Roles:";

            // fill available items

            CalbeLorAdmin.DBSchema.Roles.RoleList roleList = new CalbeLorAdmin.DBSchema.Roles.RoleList();
            // A true result ends the fill early, leaving both lists with headers but no rows, and
            // the columns are not resized.
            if (SrvcAcc.RoleGetList(this, out roleList))
            {
                return;
            }
            else
            {
                foreach (CalbeLorAdmin.DBSchema.Roles.RoleList.tblRoleRow role in roleList.tblRole)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = role.RoleName;
                    lvi.Tag = role.RoleID;
                    lvItems.Items.Add(lvi);
                }
            }

			// resize the LVs
			AutoResizeLVs();
		}

		protected override void OnBtnAssignOneClick()
		{
			// put it in the assigned list
			foreach (ListViewItem item in lvItems.SelectedItems)
			{
				lvItems.Items.Remove(item);
				lvAssignedItems.Items.Add(item);
			}

			lvItems.Refresh(); lvAssignedItems.Refresh();
			AutoResizeLVs();

			// The selection is cleared before MakeButtonsContextSensitive, so the buttons are
			// enabled for the state with nothing selected.
			lvItems.SelectedItems.Clear(); lvAssignedItems.SelectedItems.Clear();
			MakeButtonsContextSensitive();
		}
		protected override void OnBtnAssignAllClick()
		{
			// move them all!
			foreach (ListViewItem item in lvItems.Items)
			{
				lvItems.Items.Remove(item);
				lvAssignedItems.Items.Add(item);
			}

			lvItems.Refresh(); lvAssignedItems.Refresh();
			AutoResizeLVs();

			lvItems.SelectedItems.Clear(); lvAssignedItems.SelectedItems.Clear();
			MakeButtonsContextSensitive();
		}
		protected override void OnBtnRemoveOneClick()
		{
			// put it in the avail list
			foreach (ListViewItem item in lvAssignedItems.SelectedItems)
			{
				lvAssignedItems.Items.Remove(item);
				lvItems.Items.Add(item);
			}

			lvItems.Refresh(); lvAssignedItems.Refresh();
			AutoResizeLVs();

			lvItems.SelectedItems.Clear(); lvAssignedItems.SelectedItems.Clear();
			MakeButtonsContextSensitive();
		}
		protected override void OnBtnRemoveAllClick()
		{
			// move them all!
			foreach (ListViewItem item in lvAssignedItems.Items)
			{
				lvAssignedItems.Items.Remove(item);
				lvItems.Items.Add(item);
			}

			lvItems.Refresh(); lvAssignedItems.Refresh();
			AutoResizeLVs();

			lvItems.SelectedItems.Clear(); lvAssignedItems.SelectedItems.Clear();
			MakeButtonsContextSensitive();
		}
        #endregion

		/// <summary>
		/// Help is passed on to the base form's handler.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			OnBtnHelpClick();
		}

        #region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblDesc;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases only the designer container's components; the base form then disposes its
			// own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblDesc = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.gbDesc.SuspendLayout();
			this.pnlRoleUpDown.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Location = new System.Drawing.Point(12, 389);
			this.pnlButtons.Size = new System.Drawing.Size(347, 30);
			// 
			// gbDesc
			// 
			this.gbDesc.Controls.Add(this.lblDesc);
			this.gbDesc.Size = new System.Drawing.Size(347, 35);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(12, 47);
			this.groupBox1.Size = new System.Drawing.Size(347, 342);
			// 
			// pnlAllCompaniesAccess
			// 
			this.pnlAllCompaniesAccess.Location = new System.Drawing.Point(12, 389);
			this.pnlAllCompaniesAccess.Size = new System.Drawing.Size(347, 0);
			// 
			// pnlRoleUpDown
			// 
			this.pnlRoleUpDown.Location = new System.Drawing.Point(12, 419);
			this.pnlRoleUpDown.Size = new System.Drawing.Size(347, 0);
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(6, 16);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(42, 13);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "lblDesc";
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(260, 3);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 0;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(179, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(98, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// ManageRolesForFeatureGroup
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(371, 431);
			this.Name = "ManageRolesForFeatureGroup";
			this.Text = "ManageRolesForFeaetureGroup";
			this.pnlButtons.ResumeLayout(false);
			this.gbDesc.ResumeLayout(false);
			this.gbDesc.PerformLayout();
			this.pnlRoleUpDown.ResumeLayout(false);
			this.pnlRoleUpDown.PerformLayout();
			this.ResumeLayout(false);
		}
        #endregion
    }
}
